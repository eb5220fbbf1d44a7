/*
 * Binds UnityEngine.Component and UnityEngine.Behaviour for Lua as two layers of one chain. The
 * Component binding derives from the UnityEngine.Object binding and adds the read-only keys
 * gameObject, transform and camera. The Behaviour binding adds a readable and writable enabled key
 * on top of those. Base constructors run before derived ones, so a Behaviour binding's tables are
 * filled in this order: the System.Object and Object methods, then the Component keys, then
 * enabled. Every accessor casts raw to the bound Unity type before it touches the object.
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
    // -------- [UnityEngine.Component] --------

    public class LuaPropertyPrecompiled_UnityEngine_Component : LuaPropertyPrecompiled_UnityEngine_Object
    {
        public LuaPropertyPrecompiled_UnityEngine_Component()
        {
            PropertyInfos["gameObject"] = new PropertyInfo { Get = Get_gameObject };
            PropertyInfos["transform"] = new PropertyInfo { Get = Get_transform };
            // camera is not a plain property read: Get_camera searches the same GameObject for a
            // Camera component.
            PropertyInfos["camera"] = new PropertyInfo { Get = Get_camera };
        }

        protected override Type BindingType { get { return typeof(UnityEngine.Component); } }

        private static bool Get_gameObject(IntPtr l, object raw, string key)
        {
            // raw must be a Component; otherwise this cast throws InvalidCastException, and the
            // same rule holds for the other accessors here.
            UnityEngine.Component target = (UnityEngine.Component)raw;
            UnityEngine.GameObject value = target.gameObject;
            LuaTransHelper.PushLua(l, value);
            return true;
        }
        private static bool Get_transform(IntPtr l, object raw, string key)
        {
            UnityEngine.Component target = (UnityEngine.Component)raw;
            UnityEngine.Transform value = target.transform;
            LuaTransHelper.PushLua(l, value);
            return true;
        }
        private static bool Get_camera(IntPtr l, object raw, string key)
        {
            UnityEngine.Component target = (UnityEngine.Component)raw;
            // GetComponent yields null when the GameObject has no Camera, and that null is what
            // gets pushed to Lua.
            UnityEngine.Camera value = target.GetComponent<Camera>();
            LuaTransHelper.PushLua(l, value);
            return true;
        }
    }

    // -------- [UnityEngine.Behaviour] --------

    public class LuaPropertyPrecompiled_UnityEngine_Behaviour : LuaPropertyPrecompiled_UnityEngine_Component
    {
        /// <summary>
        /// FxPro and Text derive from this class, so they inherit the "enabled" key together with
        /// the Component keys and the Object methods.
        /// </summary>
        public LuaPropertyPrecompiled_UnityEngine_Behaviour()
        {
            PropertyInfos["enabled"] = new PropertyInfo { Get = Get_enabled, Set = Set_enabled };
        }

        protected override Type BindingType { get { return typeof(UnityEngine.Behaviour); } }

        private static bool Get_enabled(IntPtr l, object raw, string key)
        {
            UnityEngine.Behaviour target = (UnityEngine.Behaviour)raw;
            bool value = target.enabled;
            LuaCoreLib.pushboolean(l, value);
            return true;
        }
        private static bool Set_enabled(IntPtr l, object raw, string key, int valindex)
        {
            UnityEngine.Behaviour target = (UnityEngine.Behaviour)raw;
            bool value = LuaCoreLib.toboolean(l, valindex);
            // Unity stops calling Update and the other per-frame callbacks on a Behaviour whose
            // enabled is false, so a Lua write here switches that behaviour on or off.
            target.enabled = value;
            return true;
        }
    }
}
