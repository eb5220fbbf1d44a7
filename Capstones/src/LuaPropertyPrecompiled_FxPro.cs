/*
 * Binds two properties of the FxPro component to Lua, DOFParams and DOFEnabled, and gives each a
 * getter and a setter. The constructor stores each delegate pair in PropertyInfos under its Lua
 * key name. The class derives from the Behaviour binding, and C# runs base constructors first, so
 * the Component, Behaviour and Object entries are already in place when these two are added.
 * Getters cast raw to FxPro, read the property and push it. Setters read the Lua value at
 * valindex, convert it and assign it.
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
using FxProNS;

public partial class LuaPrecompiledPropertyHolder
{
    // -------- [FxPro] --------

    private class LuaPropertyPrecompiled_FxPro : LuaPropertyPrecompiled_UnityEngine_Behaviour
    {
        public LuaPropertyPrecompiled_FxPro()
        {
            PropertyInfos["DOFParams"] = new PropertyInfo { Get = Get_DOFParams, Set = Set_DOFParams };
            PropertyInfos["DOFEnabled"] = new PropertyInfo { Get = Get_DOFEnabled, Set = Set_DOFEnabled };
        }

        protected override Type BindingType { get { return typeof(FxPro); } }

        private static bool Get_DOFParams(IntPtr l, object raw, string key)
        {
            // raw must be an FxPro or a subclass of it; any other object makes this cast throw
            // InvalidCastException.
            FxPro target = (FxPro)raw;
            DOFHelperParams value = target.DOFParams;
            LuaTransHelper.PushLua(l, value);
            return true;
        }
        private static bool Set_DOFParams(IntPtr l, object raw, string key, int valindex)
        {
            FxPro target = (FxPro)raw;
            // The struct-like DOFParams value is fetched as an object and unwrapped into
            // DOFHelperParams, while the bool property below is read with LuaCoreLib.toboolean
            // instead.
            DOFHelperParams value = DynamicHelper.UnwrapDynamic<DOFHelperParams>(LuaTransHelper.GetLua(l, valindex));
            target.DOFParams = value;
            return true;
        }
        private static bool Get_DOFEnabled(IntPtr l, object raw, string key)
        {
            FxPro target = (FxPro)raw;
            bool value = target.DOFEnabled;
            LuaCoreLib.pushboolean(l, value);
            return true;
        }
        private static bool Set_DOFEnabled(IntPtr l, object raw, string key, int valindex)
        {
            FxPro target = (FxPro)raw;
            bool value = LuaCoreLib.toboolean(l, valindex);
            target.DOFEnabled = value;
            return true;
        }
    }
}
