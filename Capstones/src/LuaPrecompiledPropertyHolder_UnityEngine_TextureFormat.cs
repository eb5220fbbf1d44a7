/*
 * Exposes the members of Unity's TextureFormat enum to Lua by name, as read-only values. The
 * constructor fills the inherited PropertyInfos table: each key is a member name and each entry
 * holds a static getter delegate. BindingType reports TextureFormat so the base class can tie this
 * table to that type. When a lookup reaches a getter, it pushes the matching enum constant onto
 * the Lua state through LuaTransHelper.PushLua and returns true. Every entry sets only Get and
 * leaves Set unassigned, so the values can be read but not written.
 */
using System;
using UnityEngine;
using Capstones.LuaWrap;
public partial class LuaPrecompiledPropertyHolder
{
    private partial class LuaPropertyPrecompiled_UnityEngine_TextureFormat : LuaPropertyPrecompiledBase
    {
        /// <summary>
        /// Keys are plain strings matched against whatever name the lookup supplies, so their
        /// spelling and case must match the enum members exactly. Each entry assigns only Get,
        /// which makes these properties get-only through this table. To expose a new member, add a
        /// line here and a matching static getter below; either one alone is not enough.
        /// </summary>
        public LuaPropertyPrecompiled_UnityEngine_TextureFormat()
        {
            // Each key is assigned through the indexer rather than added, so registering the same
            // name twice keeps whichever getter is assigned last.
            this.PropertyInfos["Alpha8"] = new PropertyInfo() { Get = Get_Alpha8 };
            this.PropertyInfos["ARGB32"] = new PropertyInfo() { Get = Get_ARGB32 };
            this.PropertyInfos["ARGB4444"] = new PropertyInfo() { Get = Get_ARGB4444 };
            this.PropertyInfos["ASTC_RGB_10x10"] = new PropertyInfo() { Get = Get_ASTC_RGB_10x10 };
            this.PropertyInfos["ASTC_RGB_12x12"] = new PropertyInfo() { Get = Get_ASTC_RGB_12x12 };
            this.PropertyInfos["ASTC_RGB_4x4"] = new PropertyInfo() { Get = Get_ASTC_RGB_4x4 };
            this.PropertyInfos["ASTC_RGB_5x5"] = new PropertyInfo() { Get = Get_ASTC_RGB_5x5 };
            this.PropertyInfos["ASTC_RGB_6x6"] = new PropertyInfo() { Get = Get_ASTC_RGB_6x6 };
            this.PropertyInfos["ASTC_RGB_8x8"] = new PropertyInfo() { Get = Get_ASTC_RGB_8x8 };
            this.PropertyInfos["ASTC_RGBA_10x10"] = new PropertyInfo() { Get = Get_ASTC_RGBA_10x10 };
            this.PropertyInfos["ASTC_RGBA_12x12"] = new PropertyInfo() { Get = Get_ASTC_RGBA_12x12 };
            this.PropertyInfos["ASTC_RGBA_4x4"] = new PropertyInfo() { Get = Get_ASTC_RGBA_4x4 };
            this.PropertyInfos["ASTC_RGBA_5x5"] = new PropertyInfo() { Get = Get_ASTC_RGBA_5x5 };
            this.PropertyInfos["ASTC_RGBA_6x6"] = new PropertyInfo() { Get = Get_ASTC_RGBA_6x6 };
            this.PropertyInfos["ASTC_RGBA_8x8"] = new PropertyInfo() { Get = Get_ASTC_RGBA_8x8 };
            this.PropertyInfos["ATC_RGB4"] = new PropertyInfo() { Get = Get_ATC_RGB4 };
            this.PropertyInfos["ATC_RGBA8"] = new PropertyInfo() { Get = Get_ATC_RGBA8 };
            this.PropertyInfos["BGRA32"] = new PropertyInfo() { Get = Get_BGRA32 };
            this.PropertyInfos["DXT1"] = new PropertyInfo() { Get = Get_DXT1 };
            this.PropertyInfos["DXT5"] = new PropertyInfo() { Get = Get_DXT5 };
            this.PropertyInfos["EAC_R"] = new PropertyInfo() { Get = Get_EAC_R };
            this.PropertyInfos["EAC_R_SIGNED"] = new PropertyInfo() { Get = Get_EAC_R_SIGNED };
            this.PropertyInfos["EAC_RG"] = new PropertyInfo() { Get = Get_EAC_RG };
            this.PropertyInfos["EAC_RG_SIGNED"] = new PropertyInfo() { Get = Get_EAC_RG_SIGNED };
            this.PropertyInfos["ETC_RGB4"] = new PropertyInfo() { Get = Get_ETC_RGB4 };
            this.PropertyInfos["ETC2_RGB"] = new PropertyInfo() { Get = Get_ETC2_RGB };
            this.PropertyInfos["ETC2_RGBA1"] = new PropertyInfo() { Get = Get_ETC2_RGBA1 };
            this.PropertyInfos["ETC2_RGBA8"] = new PropertyInfo() { Get = Get_ETC2_RGBA8 };
            this.PropertyInfos["PVRTC_2BPP_RGB"] = new PropertyInfo() { Get = Get_PVRTC_2BPP_RGB };
            this.PropertyInfos["PVRTC_2BPP_RGBA"] = new PropertyInfo() { Get = Get_PVRTC_2BPP_RGBA };
            this.PropertyInfos["PVRTC_4BPP_RGB"] = new PropertyInfo() { Get = Get_PVRTC_4BPP_RGB };
            this.PropertyInfos["PVRTC_4BPP_RGBA"] = new PropertyInfo() { Get = Get_PVRTC_4BPP_RGBA };
            this.PropertyInfos["PVRTC_RGB2"] = new PropertyInfo() { Get = Get_PVRTC_RGB2 };
            this.PropertyInfos["PVRTC_RGB4"] = new PropertyInfo() { Get = Get_PVRTC_RGB4 };
            this.PropertyInfos["PVRTC_RGBA2"] = new PropertyInfo() { Get = Get_PVRTC_RGBA2 };
            this.PropertyInfos["PVRTC_RGBA4"] = new PropertyInfo() { Get = Get_PVRTC_RGBA4 };
            this.PropertyInfos["RGB24"] = new PropertyInfo() { Get = Get_RGB24 };
            this.PropertyInfos["RGB565"] = new PropertyInfo() { Get = Get_RGB565 };
            this.PropertyInfos["RGBA32"] = new PropertyInfo() { Get = Get_RGBA32 };
            this.PropertyInfos["RGBA4444"] = new PropertyInfo() { Get = Get_RGBA4444 };
        }
        /// <summary>
        /// Returns the enum type itself, not an instance type, because every value in this table is
        /// a static constant of TextureFormat.
        /// </summary>
        protected override Type BindingType { get { return typeof(TextureFormat); } }
        #region Get/Set
        /// <summary>
        /// Every getter follows the shape PropertyInfo.Get expects: l is the Lua state pointer, and
        /// raw and key are accepted but never read. The result is a constant, so it does not depend
        /// on any instance or on the name used. The getter pushes the value and then always returns
        /// true.
        /// </summary>
        private static bool Get_Alpha8(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.Alpha8;
            // The value is pushed as a typed TextureFormat, so LuaTransHelper chooses how the enum
            // appears on the Lua side; this getter does no conversion of its own.
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ARGB32(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ARGB32;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ARGB4444(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ARGB4444;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        /// <summary>
        /// The ASTC getters differ only in the constant they read: RGB versus RGBA, and the block
        /// size written in the name, such as 10x10 or 4x4. The name is copied straight from the
        /// enum member, so no size or channel value is worked out here.
        /// </summary>
        private static bool Get_ASTC_RGB_10x10(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGB_10x10;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ASTC_RGB_12x12(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGB_12x12;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ASTC_RGB_4x4(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGB_4x4;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ASTC_RGB_5x5(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGB_5x5;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ASTC_RGB_6x6(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGB_6x6;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ASTC_RGB_8x8(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGB_8x8;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        /// <summary>
        /// This starts the RGBA half of the ASTC family, which follows the same pattern as the RGB
        /// getters above.
        /// </summary>
        private static bool Get_ASTC_RGBA_10x10(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGBA_10x10;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ASTC_RGBA_12x12(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGBA_12x12;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ASTC_RGBA_4x4(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGBA_4x4;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ASTC_RGBA_5x5(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGBA_5x5;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ASTC_RGBA_6x6(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGBA_6x6;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ASTC_RGBA_8x8(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ASTC_RGBA_8x8;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        /// <summary>
        /// From here on the getters cover single formats rather than size families. Each one still
        /// pushes exactly the constant its name refers to.
        /// </summary>
        private static bool Get_ATC_RGB4(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ATC_RGB4;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        private static bool Get_ATC_RGBA8(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.ATC_RGBA8;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        /// <summary>
        /// This is the last getter in the region. Its key "BGRA32" in the constructor maps here, so
        /// a lookup of that name pushes TextureFormat.BGRA32 and returns true.
        /// </summary>
        private static bool Get_BGRA32(IntPtr l, object raw, string key)
        {
            TextureFormat result = TextureFormat.BGRA32;
            LuaTransHelper.PushLua(l, result);
            return true;
        }
        #endregion
    }
}
