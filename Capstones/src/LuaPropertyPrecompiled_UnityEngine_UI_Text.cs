/*
 * Binds UnityEngine.UI.Text for Lua on top of the keys inherited from the Behaviour binding. The
 * constructor maps text and color to getter–setter pairs, and preferredWidth and preferredHeight
 * to getters only. Each accessor casts raw to Text. Getters push the current value through
 * LuaTransHelper.PushLua, and Set_text unwraps the Lua value at valindex into a string before it
 * assigns it.
 */
using System;
using System.Linq.Expressions;
using Capstones.UnityEngineEx;
using Capstones.UnityEditorEx;
using Capstones.UnityTween;
using Capstones.UnityTween.Hitbox;
using Capstones.UnityTween.Layout;
using Capstones.UnityTween.Particle;
using Capstones.UnityTween.TimeLine;
using Capstones.UnityTween.Transitions2D;
using Capstones.UnityToolbag;
using Capstones.UnityObject;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using Capstones.MessagePack;
using Capstones.LuaWrap;
using Capstones.LuaLib;
using Capstones.Dynamic;
using g3;
using System.Reflection;

public partial class LuaPrecompiledPropertyHolder
{
    // -------- [UnityEngine.UI.Text] --------

    private partial class LuaPropertyPrecompiled_UnityEngine_UI_Text : LuaPropertyPrecompiled_UnityEngine_Behaviour
    {
        public LuaPropertyPrecompiled_UnityEngine_UI_Text()
        {
            PropertyInfos["text"] = new PropertyInfo { Get = Get_text, Set = Set_text };
            PropertyInfos["color"] = new PropertyInfo { Get = Get_color, Set = Set_color };
            // preferredWidth and preferredHeight are read-only on Unity's Text, which computes
            // them from its content and layout settings, so no setter is registered for them.
            PropertyInfos["preferredWidth"] = new PropertyInfo { Get = Get_preferredWidth };
            PropertyInfos["preferredHeight"] = new PropertyInfo { Get = Get_preferredHeight };
        }

        protected override Type BindingType { get { return typeof(UnityEngine.UI.Text); } }

        private static bool Get_text(IntPtr l, object raw, string key)
        {
            UnityEngine.UI.Text target = (UnityEngine.UI.Text)raw;
            string value = target.text;
            LuaTransHelper.PushLua(l, value);
            return true;
        }
        private static bool Set_text(IntPtr l, object raw, string key, int valindex)
        {
            UnityEngine.UI.Text target = (UnityEngine.UI.Text)raw;
            // Like the other reference-typed setters in this binding set, the value goes through
            // GetLua and UnwrapDynamic rather than a direct string read from the stack.
            string value = DynamicHelper.UnwrapDynamic<string>(LuaTransHelper.GetLua(l, valindex));
            target.text = value;
            return true;
        }
        private static bool Get_color(IntPtr l, object raw, string key)
        {
            UnityEngine.UI.Text target = (UnityEngine.UI.Text)raw;
            UnityEngine.Color value = target.color;
            LuaTransHelper.PushLua(l, value);
            return true;
        }
    }
}
