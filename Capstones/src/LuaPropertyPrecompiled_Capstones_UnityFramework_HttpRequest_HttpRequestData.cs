	/*
	 * Exposes the HttpRequestData type to Lua through tables of named getters, setters and
	 * callables that a base class looks up by key. Each handler casts the incoming object to
	 * HttpRequestData, converts Lua stack slots into .NET values, calls the matching member and
	 * pushes any result back onto the stack. Byte-array results go through pushbuffer rather than
	 * the general object push.
	 */
	using Capstones.Dynamic;
	using Capstones.LuaLib;
	using Capstones.LuaWrap;
	using System;
	using System.Collections.Generic;

	partial class LuaPrecompiledPropertyHolder
	{
		private partial class LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestData : LuaPropertyPrecompiledBase
		{
			public LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestData()
			{
				// Encoded is readable and writable, while Data has no setter, so assigning Data
				// from Lua has no handler here.
				PropertyInfos["Encoded"] = new PropertyInfo { Get = Get_Encoded, Set = Set_Encoded };
				PropertyInfos["Data"] = new PropertyInfo { Get = Get_Data, Set = null };
				// The empty key holds the constructor, and derived bindings replace this entry
				// with their own.
				MethodInfos[string.Empty] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Ctor };
				MethodInfos["Add"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Add };
				MethodInfos["Remove"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Remove };
				MethodInfos["Encode"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Encode };
			}

			protected override Type BindingType { get { return typeof(global::Capstones.UnityFramework.HttpRequest.HttpRequestData); } }

			private static bool Get_Encoded(IntPtr l, object raw, string key)
			{
				var bindingObj = (global::Capstones.UnityFramework.HttpRequest.HttpRequestData)raw;
				var value = bindingObj.Encoded;

				LuaLibEx.pushbuffer(l, value);
				return true;
			}
			private static bool Set_Encoded(IntPtr l, object raw, string key, int valindex)
			{
				var bindingObj = (global::Capstones.UnityFramework.HttpRequest.HttpRequestData)raw;
				// A Lua string is taken as the byte content directly; only when tolstring gives
				// null is the slot unwrapped as a wrapped byte array.
				var value = LuaCoreLib.tolstring(l, valindex) ?? DynamicHelper.UnwrapDynamic<byte[]>(LuaTransHelper.GetLua(l, valindex));
				bindingObj.Encoded = value;

				return true;
			}

			private static bool Get_Data(IntPtr l, object raw, string key)
			{
				var bindingObj = (global::Capstones.UnityFramework.HttpRequest.HttpRequestData)raw;
				var value = bindingObj.Data;
				LuaTransHelper.PushLua(l, value);
				return true;
			}

			private static bool Call_Ctor(IntPtr l, object target)
			{
				global::Capstones.UnityFramework.HttpRequest.HttpRequestData obj;
				obj = new global::Capstones.UnityFramework.HttpRequest.HttpRequestData();
				LuaTransHelper.PushLua(l, obj);
				return true;
			}
			private static bool Call_Add(IntPtr l, object target)
			{
				var bindingObj = (global::Capstones.UnityFramework.HttpRequest.HttpRequestData)target;
				// Slot 1 holds the target, so the key comes from slot 2 and the value from slot 3,
				// which is passed on untyped.
				var k = DynamicHelper.UnwrapDynamic<string>(LuaTransHelper.GetLua(l, 2));
				var v = DynamicHelper.UnwrapDynamic(LuaTransHelper.GetLua(l, 3));
				bindingObj.Add(k, v);
				return true;
			}
			private static bool Call_Remove(IntPtr l, object target)
			{
				var bindingObj = (global::Capstones.UnityFramework.HttpRequest.HttpRequestData)target;
				var k = DynamicHelper.UnwrapDynamic<string>(LuaTransHelper.GetLua(l, 2));
				bindingObj.Remove(k);
				return true;
			}
			private static bool Call_Encode(IntPtr l, object target)
			{
				var bindingObj = (global::Capstones.UnityFramework.HttpRequest.HttpRequestData)target;
				var retVal = bindingObj.Encode();

				LuaLibEx.pushbuffer(l, retVal);
				return true;
			}
		}
	}
