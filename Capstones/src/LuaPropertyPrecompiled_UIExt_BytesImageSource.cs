	/*
	 * Adds one Lua-callable method, ApplySource, to the inherited Behaviour bindings; it casts the
	 * target to BytesImageSource, invokes the method with no arguments and pushes no return value.
	 */
	using Capstones.LuaWrap;
	using System;

	partial class LuaPrecompiledPropertyHolder
	{
		private class LuaPropertyPrecompiled_UIExt_BytesImageSource : LuaPropertyPrecompiled_UnityEngine_Behaviour
		{
			public LuaPropertyPrecompiled_UIExt_BytesImageSource()
			{
				MethodInfos["ApplySource"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_ApplySource };
			}

			protected override Type BindingType { get { return typeof(global::UIExt.BytesImageSource); } }

			private static bool Call_ApplySource(IntPtr l, object target)
			{
				var bindingObj = (global::UIExt.BytesImageSource)target;
				bindingObj.ApplySource();
				return true;
			}
		}
	}
