	/*
	 * Binds HttpRequestDataJson to Lua by reusing every HttpRequestData handler and swapping only
	 * the constructor entry, so that construction from Lua yields the JSON subtype.
	 */
	using Capstones.LuaWrap;
	using System;

	partial class LuaPrecompiledPropertyHolder
	{
		private class LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestDataJson : LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestData
		{
			public LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestDataJson() : base()
			{
				// This runs after the base constructor has filled the table, so it overwrites the
				// inherited constructor entry.
				MethodInfos[string.Empty] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Ctor };
			}

			protected override Type BindingType { get { return typeof(global::Capstones.UnityFramework.HttpRequest.HttpRequestDataJson); } }

			private static bool Call_Ctor(IntPtr l, object target)
			{
				global::Capstones.UnityFramework.HttpRequest.HttpRequestDataJson obj;
				obj = new global::Capstones.UnityFramework.HttpRequest.HttpRequestDataJson();
				LuaTransHelper.PushLua(l, obj);
				return true;
			}
		}
	}
