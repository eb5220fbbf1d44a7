	/*
	 * Adds one Lua method, Create, to the Behaviour bindings this class inherits, and forwards it
	 * to the static DOTweenComponent.Create.
	 */
	using Capstones.LuaWrap;
	using System;

	partial class LuaPrecompiledPropertyHolder
	{
		private class LuaPropertyPrecompiled_DG_Tweening_Core_DOTweenComponent : LuaPropertyPrecompiled_UnityEngine_Behaviour
		{
			public LuaPropertyPrecompiled_DG_Tweening_Core_DOTweenComponent()
			{
				MethodInfos["Create"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Create };
			}

			protected override Type BindingType { get { return typeof(global::DG.Tweening.Core.DOTweenComponent); } }

			/// <summary>
			/// Static call: target and all stack arguments are ignored.
			/// </summary>
			private static bool Call_Create(IntPtr l, object target)
			{
				global::DG.Tweening.Core.DOTweenComponent.Create();
				// Nothing is pushed, so the script gets no value back from Create.
				return true;
			}
		}
	}
