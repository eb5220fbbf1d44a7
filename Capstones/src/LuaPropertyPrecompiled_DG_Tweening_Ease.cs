/*
 * Exposes DG.Tweening.Ease enum values to Lua as read-only getters. Each getter puts one fixed
 * enum constant in a local and pushes it onto the Lua stack through LuaTransHelper.PushLua. The
 * class is partial, so other declarations of the same nested class can add more getters to it.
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
    // -------- [DG.Tweening.Ease] --------

    private partial class LuaPropertyPrecompiled_DG_Tweening_Ease : LuaPropertyPrecompiledBase
    {
        private static bool Get_Unset(IntPtr l, object raw, string key)
        {
            // The raw and key parameters go unused, so every read pushes the same constant,
            // whatever object Lua indexed.
            DG.Tweening.Ease value = DG.Tweening.Ease.Unset;
            LuaTransHelper.PushLua(l, value);
            return true;
        }
        private static bool Get_OutSine(IntPtr l, object raw, string key)
        {
            DG.Tweening.Ease value = DG.Tweening.Ease.OutSine;
            LuaTransHelper.PushLua(l, value);
            return true;
        }
    }
}
