/*
 * Exposes Unity's RenderTexture class and its RenderTextureFormat and RenderTextureReadWrite enums
 * to Lua through precompiled lookup tables of static delegates. Each holder's constructor fills
 * PropertyInfos and MethodInfos, keyed by the name Lua code uses. BindingType reports which CLR
 * type each holder serves. Getters push one value onto the Lua stack with PushLua. The setter and
 * the method calls read values from the stack with GetLua or tonumber, and UnwrapDynamic converts
 * them to the expected CLR type. The enum holders let Lua obtain boxed format and read/write
 * values that GetTemporary can then unwrap from its argument slots.
 */
using System;
using LuaWrap = Capstones.LuaWrap;
using LuaLib = Capstones.LuaLib;

public partial class LuaPrecompiledPropertyHolder
{ 
#region Class Holders
    /// <summary>
    /// Holder for RenderTexture, deriving from the UnityEngine.Object holder. The base constructor
    /// runs before this one, and this one adds only the static RenderTexture members: the active
    /// property and the GetTemporary and ReleaseTemporary methods.
    /// </summary>
    private class LuaPropertyPrecompiled_UnityEngine_RenderTexture : LuaPrecompiledPropertyHolder.LuaPropertyPrecompiled_UnityEngine_Object
    {
        public LuaPropertyPrecompiled_UnityEngine_RenderTexture()
        {
            // active is registered with both Get and Set, so Lua can read it and assign to it. The
            // only other entries are the two method entries below.
            PropertyInfos["active"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_active, Set = Set_active };
            MethodInfos["GetTemporary"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.LuaMethodPrecompiledCoreBase() { CallFunc = Call_GetTemporary };
            MethodInfos["ReleaseTemporary"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.LuaMethodPrecompiledCoreBase() { CallFunc = Call_ReleaseTemporary };
        }

        protected override Type BindingType { get { return typeof(UnityEngine.RenderTexture); } }
        /// <summary>
        /// Ignores raw and key, because active is a static property on RenderTexture. Every Lua
        /// object routed through this holder therefore sees the same value. It is pushed without an
        /// object cast, unlike the enum getters further down.
        /// </summary>
        private static bool Get_active(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTexture.active;
            LuaWrap.LuaTransHelper.PushLua(l, v);
            return true;
        }

        private static bool Set_active(IntPtr l, object raw, string key, int valindex)
        {
            // valindex is the stack slot that holds the value being assigned. GetLua turns it into
            // a CLR object, and UnwrapDynamic converts that to a RenderTexture before it is stored
            // in the static property.
            var v = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.RenderTexture>(LuaWrap.LuaTransHelper.GetLua(l, valindex));
            UnityEngine.RenderTexture.active = v;
            return true;
        }
        /// <summary>
        /// Chooses the GetTemporary overload by the total stack size. The arguments are read from
        /// slot 2 upward, and slot 1 is never read here. For example, a call whose stack holds five
        /// values uses slots 2 to 5 as width, height, depth and format, and reaches the
        /// four-argument overload. A stack size outside 3 to 7 matches no branch, and nothing is
        /// pushed.
        /// </summary>
        private static bool Call_GetTemporary(IntPtr l, object target)
        {
            if(LuaLib.LuaCoreLib.gettop(l) == 7)
            {
                // tonumber yields a Lua number, and the int cast drops any fraction toward zero.
                // So 512.7 arrives as width 512, and the same holds for height, depthBuffer and
                // antiAliasing.
                var _width = (int)LuaLib.LuaCoreLib.tonumber(l, 2);
                var height = (int)LuaLib.LuaCoreLib.tonumber(l, 3);
                var depthBuffer = (int)LuaLib.LuaCoreLib.tonumber(l, 4);
                // format and readWrite are read through GetLua and UnwrapDynamic, not tonumber.
                // This lets Lua pass the boxed enum values that the RenderTextureFormat and
                // RenderTextureReadWrite holders below push.
                var format = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.RenderTextureFormat>(LuaWrap.LuaTransHelper.GetLua(l, 5));
                var readWrite = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.RenderTextureReadWrite>(LuaWrap.LuaTransHelper.GetLua(l, 6));
                var antiAliasing = (int)LuaLib.LuaCoreLib.tonumber(l, 7);
                // All six values go to Unity's full overload in its parameter order. The resulting
                // texture is pushed back as the single Lua result.
                var ret = UnityEngine.RenderTexture.GetTemporary(_width, height, depthBuffer, format, readWrite, antiAliasing);
                LuaWrap.LuaTransHelper.PushLua(l, ret);
            }
            else if(LuaLib.LuaCoreLib.gettop(l) == 6)
            {
                var _width = (int)LuaLib.LuaCoreLib.tonumber(l, 2);
                var height = (int)LuaLib.LuaCoreLib.tonumber(l, 3);
                var depthBuffer = (int)LuaLib.LuaCoreLib.tonumber(l, 4);
                var format = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.RenderTextureFormat>(LuaWrap.LuaTransHelper.GetLua(l, 5));
                var readWrite = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.RenderTextureReadWrite>(LuaWrap.LuaTransHelper.GetLua(l, 6));
                var ret = UnityEngine.RenderTexture.GetTemporary(_width, height, depthBuffer, format, readWrite);
                LuaWrap.LuaTransHelper.PushLua(l, ret);
            }
            else if(LuaLib.LuaCoreLib.gettop(l) == 5)
            {
                var _width = (int)LuaLib.LuaCoreLib.tonumber(l, 2);
                var height = (int)LuaLib.LuaCoreLib.tonumber(l, 3);
                var depthBuffer = (int)LuaLib.LuaCoreLib.tonumber(l, 4);
                var format = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.RenderTextureFormat>(LuaWrap.LuaTransHelper.GetLua(l, 5));
                var ret = UnityEngine.RenderTexture.GetTemporary(_width, height, depthBuffer, format);
                LuaWrap.LuaTransHelper.PushLua(l, ret);
            }
            else if(LuaLib.LuaCoreLib.gettop(l) == 4)
            {
                var _width = (int)LuaLib.LuaCoreLib.tonumber(l, 2);
                var height = (int)LuaLib.LuaCoreLib.tonumber(l, 3);
                var depthBuffer = (int)LuaLib.LuaCoreLib.tonumber(l, 4);
                var ret = UnityEngine.RenderTexture.GetTemporary(_width, height, depthBuffer);
                LuaWrap.LuaTransHelper.PushLua(l, ret);
            }
            else if(LuaLib.LuaCoreLib.gettop(l) == 3)
            {
                var _width = (int)LuaLib.LuaCoreLib.tonumber(l, 2);
                var height = (int)LuaLib.LuaCoreLib.tonumber(l, 3);
                var ret = UnityEngine.RenderTexture.GetTemporary(_width, height);
                LuaWrap.LuaTransHelper.PushLua(l, ret);
            }
            // Returns true whether or not a branch ran. The result is told apart only by whether a
            // value was pushed.
            return true;
        }
        private static bool Call_ReleaseTemporary(IntPtr l, object target)
        {
            // Reads the texture to release from slot 2 only. Any further stack values are ignored,
            // and nothing is pushed back.
            var temp = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.RenderTexture>(LuaWrap.LuaTransHelper.GetLua(l, 2));
            UnityEngine.RenderTexture.ReleaseTemporary(temp);
            return true;
        }
    }
    /// <summary>
    /// Holder for the RenderTextureFormat enum. Each constructor entry sets only Get, with no Set,
    /// so these names are read-only through this table. Each getter pushes one fixed enum member
    /// and ignores raw and key.
    /// </summary>
    private class LuaPropertyPrecompiled_UnityEngine_RenderTextureFormat : LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase
    {
        public LuaPropertyPrecompiled_UnityEngine_RenderTextureFormat()
        {
            // The keys match the enum member names, so Lua code writes them exactly as they are
            // spelled in C#.
            PropertyInfos["ARGB1555"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_ARGB1555 };
            PropertyInfos["ARGB32"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_ARGB32 };
            PropertyInfos["ARGB4444"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_ARGB4444 };
            PropertyInfos["ARGBFloat"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_ARGBFloat };
            PropertyInfos["ARGBHalf"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_ARGBHalf };
            PropertyInfos["ARGBInt"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_ARGBInt };
            PropertyInfos["Default"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_Default };
            PropertyInfos["DefaultHDR"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_DefaultHDR };
            PropertyInfos["Depth"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_Depth };
            PropertyInfos["R8"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_R8 };
            PropertyInfos["RFloat"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_RFloat };
            PropertyInfos["RGB565"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_RGB565 };
            PropertyInfos["RGFloat"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_RGFloat };
            PropertyInfos["RGHalf"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_RGHalf };
            PropertyInfos["RGInt"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_RGInt };
            PropertyInfos["RHalf"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_RHalf };
            PropertyInfos["RInt"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_RInt };
        }

        /// <summary>
        /// BindingType ties this table to the RenderTextureFormat type itself, not to
        /// RenderTexture.
        /// </summary>
        protected override Type BindingType { get { return typeof(UnityEngine.RenderTextureFormat); } }
        private static bool Get_ARGB1555(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.ARGB1555;
            // The object cast boxes the enum value before it reaches PushLua. This boxed form is
            // what GetTemporary later converts back with UnwrapDynamic.
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_ARGB32(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.ARGB32;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_ARGB4444(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.ARGB4444;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_ARGBFloat(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.ARGBFloat;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_ARGBHalf(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.ARGBHalf;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_ARGBInt(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.ARGBInt;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_Default(IntPtr l, object raw, string key)
        {
            // Default is a distinct member from DefaultHDR below. Each has its own getter and key.
            var v = UnityEngine.RenderTextureFormat.Default;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_DefaultHDR(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.DefaultHDR;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_Depth(IntPtr l, object raw, string key)
        {
            // Depth is pushed the same way as the colour formats. GetTemporary's format slot
            // treats it no differently.
            var v = UnityEngine.RenderTextureFormat.Depth;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_R8(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.R8;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_RFloat(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.RFloat;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_RGB565(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.RGB565;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_RGFloat(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.RGFloat;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_RGHalf(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.RGHalf;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_RGInt(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.RGInt;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_RHalf(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureFormat.RHalf;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_RInt(IntPtr l, object raw, string key)
        {
            // RInt is the last of the getters registered in the constructor. Each key registered
            // there has exactly one matching method here.
            var v = UnityEngine.RenderTextureFormat.RInt;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
    }
    /// <summary>
    /// Holder for the RenderTextureReadWrite enum. It follows the same getter-only pattern with
    /// three members, and its values feed GetTemporary's readWrite slot, which is slot 6.
    /// </summary>
    private class LuaPropertyPrecompiled_UnityEngine_RenderTextureReadWrite : LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase
    {
        public LuaPropertyPrecompiled_UnityEngine_RenderTextureReadWrite()
        {
            // The key Default also appears in the format holder. The two do not clash, because
            // each holder keeps its own PropertyInfos table for its own BindingType.
            PropertyInfos["Default"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_Default };
            PropertyInfos["Linear"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_Linear };
            PropertyInfos["sRGB"] = new LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo { Get = Get_sRGB };
        }

        protected override Type BindingType { get { return typeof(UnityEngine.RenderTextureReadWrite); } }
        private static bool Get_Default(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureReadWrite.Default;
            // The value is boxed as object, as in the format getters, so
            // UnwrapDynamic<RenderTextureReadWrite> can recover it.
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_Linear(IntPtr l, object raw, string key)
        {
            var v = UnityEngine.RenderTextureReadWrite.Linear;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
        private static bool Get_sRGB(IntPtr l, object raw, string key)
        {
            // The key and member name sRGB keep their mixed case, and Lua must use that same
            // spelling.
            var v = UnityEngine.RenderTextureReadWrite.sRGB;
            LuaWrap.LuaTransHelper.PushLua(l, (object)v);
            return true;
        }
    }
#endregion Class Holders

}
