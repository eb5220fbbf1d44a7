/*
 * Binds System.Object's Equals for Lua and sits at the root of the chain that the
 * UnityEngine.Object binding, and so every binding in this set, derives from. The constructor
 * registers Call_Equals in MethodInfos under the key "Equals". Call_Equals picks its overload from
 * the number of values on the Lua stack.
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
    // -------- [System.Object] --------

    public class LuaPropertyPrecompiled_System_Object : LuaPropertyPrecompiledBase
    {
        public LuaPropertyPrecompiled_System_Object()
        {
            MethodInfos["Equals"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Equals };
        }

        protected override Type BindingType { get { return typeof(object); } }

        private static bool Call_Equals(IntPtr l, object target)
        {
            // With three stack values, the static two-argument form runs: slots 2 and 3 go to
            // object.Equals, target is not consulted, and null is allowed on either side. With any
            // other count, target is compared with slot 2 through its own Equals override.
            if (LuaCoreLib.gettop(l) == 3)
            {
                object o = DynamicHelper.UnwrapDynamic(LuaTransHelper.GetLua(l, 2));
                object obj = DynamicHelper.UnwrapDynamic(LuaTransHelper.GetLua(l, 3));
                bool result = object.Equals(o, obj);
                LuaCoreLib.pushboolean(l, result);
            }
            else
            {
                object obj = DynamicHelper.UnwrapDynamic(LuaTransHelper.GetLua(l, 2));
                bool result = target.Equals(obj);
                LuaCoreLib.pushboolean(l, result);
            }
            return true;
        }
    }
}
