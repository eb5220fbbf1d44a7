/*
 * Binds the static Destroy and Instantiate methods of UnityEngine.Object for Lua. It builds on the
 * System.Object binding, so Equals is available too. Neither handler uses target. Each reads the
 * object to act on from stack slot 2 and uses LuaCoreLib.gettop to choose the overload. The
 * Component, Behaviour and GameObject bindings derive from this class, so they all expose the same
 * two calls.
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

public partial class LuaPrecompiledPropertyHolder
{
    // -------- [UnityEngine.Object] --------

    public class LuaPropertyPrecompiled_UnityEngine_Object : LuaPropertyPrecompiled_System_Object
    {
        public LuaPropertyPrecompiled_UnityEngine_Object()
        {
            MethodInfos["Destroy"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Destroy };
            MethodInfos["Instantiate"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Instantiate };
        }

        protected override Type BindingType { get { return typeof(UnityEngine.Object); } }

        private static bool Call_Destroy(IntPtr l, object target)
        {
            // A stack height of 3 means a delay was passed. Slot 3 is read as a Lua number,
            // narrowed from double to float, and Destroy waits that many seconds; for example, 2.5
            // destroys the object about 2.5 seconds later. Any other height destroys it with no
            // delay and ignores extra arguments.
            if (LuaCoreLib.gettop(l) == 3)
            {
                UnityEngine.Object obj = DynamicHelper.UnwrapDynamic<UnityEngine.Object>(LuaTransHelper.GetLua(l, 2));
                float t = (float)LuaCoreLib.tonumber(l, 3);
                UnityEngine.Object.Destroy(obj, t);
            }
            else
            {
                UnityEngine.Object obj = DynamicHelper.UnwrapDynamic<UnityEngine.Object>(LuaTransHelper.GetLua(l, 2));
                UnityEngine.Object.Destroy(obj);
            }
            return true;
        }
        private static bool Call_Instantiate(IntPtr l, object target)
        {
            // A height of 4 supplies a position and a rotation in slots 3 and 4, unwrapped into
            // Vector3 and Quaternion. Any other height clones only the object in slot 2.
            if (LuaCoreLib.gettop(l) == 4)
            {
                UnityEngine.Object original = DynamicHelper.UnwrapDynamic<UnityEngine.Object>(LuaTransHelper.GetLua(l, 2));
                Vector3 position = DynamicHelper.UnwrapDynamic<Vector3>(LuaTransHelper.GetLua(l, 3));
                Quaternion rotation = DynamicHelper.UnwrapDynamic<Quaternion>(LuaTransHelper.GetLua(l, 4));
                UnityEngine.Object result = UnityEngine.Object.Instantiate(original, position, rotation);
                LuaTransHelper.PushLua(l, result);
            }
            else
            {
                UnityEngine.Object original = DynamicHelper.UnwrapDynamic<UnityEngine.Object>(LuaTransHelper.GetLua(l, 2));
                UnityEngine.Object result = UnityEngine.Object.Instantiate(original);
                LuaTransHelper.PushLua(l, result);
            }
            return true;
        }
    }
}
