/*
 * Generated Lua bindings for TextureFormat, System.Convert and Texture2D, nested in the partial
 * holder class. Each wrapper reads arguments from the Lua stack at index 2 onward, calls the .NET
 * or Unity member, and pushes any result back through LuaTransHelper or LuaCoreLib; every path
 * returns true. Where a member has overloads, the stack size from gettop picks one, so the count
 * Lua passes decides which overload runs. Constructors register method wrappers by name in the
 * inherited MethodInfos table, while the TextureFormat getters each push one fixed enum value.
 */
using Capstones.LuaWrap;
using Capstones.Dynamic;
using System;
using Type = System.Type;
using UnityEngine;

public partial class LuaPrecompiledPropertyHolder
{
    private partial class LuaPropertyPrecompiled_UnityEngine_TextureFormat : LuaPropertyPrecompiledBase 
    {
		    		/// <summary>
		    		/// Each getter here ignores raw and key, needs no instance, and pushes one
		    		/// fixed TextureFormat member through PushLua.
		    		/// </summary>
		    		private static bool Get_DXT1 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.DXT1;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_DXT5 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.DXT5;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_EAC_R (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.EAC_R;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_EAC_R_SIGNED (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.EAC_R_SIGNED;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_EAC_RG (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.EAC_RG;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_EAC_RG_SIGNED (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.EAC_RG_SIGNED;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_ETC_RGB4 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.ETC_RGB4;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_ETC2_RGB (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.ETC2_RGB;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_ETC2_RGBA1 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.ETC2_RGBA1;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_ETC2_RGBA8 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.ETC2_RGBA8;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		/// <summary>
		/// Pushes the same member as Get_PVRTC_RGB2; the three 2BPP/4BPP getters after it likewise
		/// alias the RGBA2, RGB4 and RGBA4 getters.
		/// </summary>
		private static bool Get_PVRTC_2BPP_RGB (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.PVRTC_RGB2;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_PVRTC_2BPP_RGBA (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.PVRTC_RGBA2;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_PVRTC_4BPP_RGB (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.PVRTC_RGB4;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_PVRTC_4BPP_RGBA (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.PVRTC_RGBA4;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_PVRTC_RGB2 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.PVRTC_RGB2;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_PVRTC_RGB4 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.PVRTC_RGB4;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_PVRTC_RGBA2 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.PVRTC_RGBA2;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_PVRTC_RGBA4 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.PVRTC_RGBA4;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_RGB24 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.RGB24;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_RGB565 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.RGB565;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_RGBA32 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.RGBA32;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
		private static bool Get_RGBA4444 (nint l, object raw, string key)
		{
					var ret = UnityEngine.TextureFormat.RGBA4444;
					LuaTransHelper.PushLua (l, ret);
		    return true;
		}
	}
	/// <summary>
	/// Wraps System.Convert; this constructor registers ToInt16 on top of the System.Object base.
	/// </summary>
	private class LuaPropertyPrecompiled_System_Convert: LuaPropertyPrecompiled_System_Object 
    {
		public LuaPropertyPrecompiled_System_Convert()
		{
			MethodInfos ["ToInt16"] =new LuaMethodPrecompiledCoreBase(){CallFunc=Call_ToInt16};
		}
		protected override System.Type BindingType { get{ return typeof(System.Convert); } }

		/// <summary>
		/// Slot 1 is never read and arguments start at slot 2, so gettop 3 means two Lua arguments.
		/// Example: ToInt16("ff", 16) has a number at slot 3, parses in base 16 and pushes 255.
		/// </summary>
		private static bool Call_ToInt16(nint l,object target)
		{
					if (Capstones.LuaLib.LuaCoreLib.gettop (l) == 3) {
						// A numeric second argument selects the string-plus-base overload; any
						// other second argument is unwrapped as an IFormatProvider.
						if (LuaTransHelper.IsNumber (l, 3)) {
							var v1 = DynamicHelper.UnwrapDynamic<string> (LuaTransHelper.GetLua (l, 2));
							// The int cast truncates the Lua number, so 16.9 becomes 16; Convert
							// throws ArgumentException for bases other than 2, 8, 10 or 16.
							var i2 = (int)Capstones.LuaLib.LuaCoreLib.tonumber (l, 3);
							var ret = System.Convert.ToInt16(v1,i2);
							Capstones.LuaLib.LuaCoreLib.pushnumber (l, ret);
							return true;
						} else {
							// The value is unwrapped untyped, so the object overload chooses the
							// conversion from its runtime type.
							var v1 = DynamicHelper.UnwrapDynamic (LuaTransHelper.GetLua (l, 2));
										var v2 = DynamicHelper.UnwrapDynamic<System.IFormatProvider> (LuaTransHelper.GetLua (l, 3));
										var ret = System.Convert.ToInt16(v1,v2);
										Capstones.LuaLib.LuaCoreLib.pushnumber (l, ret);
							return true;
						}
					} else {
						// Any count other than 3 reads only slot 2 and ignores further arguments.
						var v1 = DynamicHelper.UnwrapDynamic (LuaTransHelper.GetLua (l, 2));
						var ret = System.Convert.ToInt16(v1);
						Capstones.LuaLib.LuaCoreLib.pushnumber (l, ret);
					}
		    return true;
		}
	}
	private class LuaPropertyPrecompiled_UnityEngine_Texture2D : LuaPropertyPrecompiled_UnityEngine_Object 
    {
		/// <summary>
		/// Registers both Texture2D wrappers by method name in the inherited MethodInfos table.
		/// </summary>
		public LuaPropertyPrecompiled_UnityEngine_Texture2D()
		{
			MethodInfos ["ReadPixels"] =new LuaMethodPrecompiledCoreBase(){CallFunc=Call_ReadPixels};
			MethodInfos ["Apply"] =new LuaMethodPrecompiledCoreBase(){CallFunc=Call_Apply};
		}
		protected override System.Type BindingType { get{ return typeof(UnityEngine.Texture2D); } }

		/// <summary>
		/// The target is cast to Texture2D, so a target of any other type throws
		/// InvalidCastException. With gettop 5, slots 2 to 5 hold the rect, destX, destY and the
		/// mipmap flag; any other count reads only the first three.
		/// </summary>
		private static bool Call_ReadPixels(nint l,object target)
		{
					var texture = (UnityEngine.Texture2D)target;
					if (Capstones.LuaLib.LuaCoreLib.gettop (l) == 5) {
						var v1 = (DynamicHelper.UnwrapDynamic<UnityEngine.Rect>(LuaTransHelper.GetLua (l, 2)));
						// The int casts truncate Lua numbers, so 12.7 becomes pixel 12.
						var v2 = (int)Capstones.LuaLib.LuaCoreLib.tonumber (l, 3);
						var v3 = (int)Capstones.LuaLib.LuaCoreLib.tonumber (l, 4);
						var v4 = Capstones.LuaLib.LuaCoreLib.toboolean (l, 5);
						texture.ReadPixels(v1,v2,v3,v4);
					} else {
						var v1 = (DynamicHelper.UnwrapDynamic<UnityEngine.Rect>(LuaTransHelper.GetLua (l, 2)));
						var v2 = (int)Capstones.LuaLib.LuaCoreLib.tonumber (l, 3);
						var v3 = (int)Capstones.LuaLib.LuaCoreLib.tonumber (l, 4);
						texture.ReadPixels(v1,v2,v3);
					}
		    return true;
		}
		/// <summary>
		/// gettop 3 passes updateMipmaps and makeNoLongerReadable from slots 2 and 3, gettop 2
		/// passes only updateMipmaps, and any other count calls Apply() with Unity's defaults.
		/// </summary>
		private static bool Call_Apply(nint l,object target)
		{
					var texture = (UnityEngine.Texture2D)target;
					if (Capstones.LuaLib.LuaCoreLib.gettop (l) == 3) {
						// toboolean follows Lua truth rules, so only nil and false give false; a 0
						// argument still counts as true.
						var v1 = Capstones.LuaLib.LuaCoreLib.toboolean (l, 2);
						var v2 = Capstones.LuaLib.LuaCoreLib.toboolean (l, 3);
						texture.Apply(v1,v2);
					} else if (Capstones.LuaLib.LuaCoreLib.gettop (l) == 2) {
						var v1 = Capstones.LuaLib.LuaCoreLib.toboolean (l, 2);
						texture.Apply(v1);
					} else {
						texture.Apply();
					}
		    return true;
		}
	}
}
