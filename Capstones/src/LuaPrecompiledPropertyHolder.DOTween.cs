/*
 * Exposes parts of DOTween to Lua through precompiled binding classes. Each class's constructor
 * registers handlers by name in MethodInfos or PropertyInfos, and BindingType names the .NET type
 * being bound. Handlers read their arguments from the Lua state by stack index, call DOTween, push
 * the result back and return true. AppendCallback takes either a ready TweenCallback or a Lua
 * dynamic value, which it first turns into a delegate.
 */
using System;
using System.Reflection;
using Capstones.Dynamic;
using Capstones.LuaLib5;
using Capstones.LuaWrap;
using Capstones.UnityBinding;
using Capstones.UnityDelegateBinding;
using Capstones.UnityEngineBinding;

public partial class LuaPrecompiledPropertyHolder
{
    private class LuaPropertyPrecompiled_DG_Tweening_DOTween : LuaPropertyPrecompiledBase
    {
        /// <summary>
        /// Takes no Lua arguments and ignores target; each call pushes a new Sequence as its single
        /// result.
        /// </summary>
        private static bool Call_Sequence(IntPtr l, object target)
        {
            DG.Tweening.Sequence r = DG.Tweening.DOTween.Sequence();
            LuaTransHelper.PushLua(l, r);
            return true;
        }

        public LuaPropertyPrecompiled_DG_Tweening_DOTween()
        {
            // Assigning through the indexer replaces any entry already stored under "Sequence".
            MethodInfos["Sequence"] = new LuaMethodPrecompiledCoreBase()
            {
                CallFunc = Call_Sequence,
            };
        }

        protected override Type BindingType { get { return typeof(DG.Tweening.DOTween); } }
    }
    private partial class LuaPropertyPrecompiled_DG_Tweening_Ease : LuaPropertyPrecompiledBase
    {
    }
    private class LuaPropertyPrecompiled_DG_Tweening_LoopType : LuaPropertyPrecompiledBase
    {
        /// <summary>
        /// The raw and key arguments are ignored, so this getter and the two below always push the
        /// same enum constant.
        /// </summary>
        private static bool Get_Incremental(IntPtr l, object raw, string key)
        {
            DG.Tweening.LoopType val = DG.Tweening.LoopType.Incremental;
            LuaTransHelper.PushLua(l, val);
            return true;
        }

        private static bool Get_Restart(IntPtr l, object raw, string key)
        {
            DG.Tweening.LoopType val = DG.Tweening.LoopType.Restart;
            LuaTransHelper.PushLua(l, val);
            return true;
        }

        private static bool Get_Yoyo(IntPtr l, object raw, string key)
        {
            DG.Tweening.LoopType val = DG.Tweening.LoopType.Yoyo;
            LuaTransHelper.PushLua(l, val);
            return true;
        }

        public LuaPropertyPrecompiled_DG_Tweening_LoopType()
        {
            // Set is null, so these entries give Lua a getter only.
            PropertyInfos["Incremental"] = new global::LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo()
            {
                Get = Get_Incremental,
                Set = null,
            };

            PropertyInfos["Restart"] = new global::LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo()
            {
                Get = Get_Restart,
                Set = null,
            };

            PropertyInfos["Yoyo"] = new global::LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase.PropertyInfo()
            {
                Get = Get_Yoyo,
                Set = null,
            };
        }

        protected override Type BindingType { get { return typeof(DG.Tweening.LoopType); } }
    }
    private partial class LuaPropertyPrecompiled_DG_Tweening_TweenSettingsExtensions : LuaPropertyPrecompiledBase
    {
        private static bool Call_AppendCallback(IntPtr l, object target)
        {
            // The sequence is read from stack index 2 and the callback from index 3; this handler
            // never reads index 1.
            DG.Tweening.Sequence s = DynamicHelper.UnwrapDynamic<DG.Tweening.Sequence>(LuaTransHelper.GetLua(l, 2));
            object callback = DynamicHelper.UnwrapDynamic(LuaTransHelper.GetLua(l, 3));
            // An argument that is already a TweenCallback is appended as it is, without wrapping.
            if (callback is DG.Tweening.TweenCallback)
            {
                DG.Tweening.TweenCallback dr = callback as DG.Tweening.TweenCallback;
                DG.Tweening.Sequence r = DG.Tweening.TweenSettingsExtensions.AppendCallback(s, dr);
                LuaTransHelper.PushLua(l, r);
            }
            else if (callback is Capstones.Dynamic.BaseDynamic)
            {
                // The generator builds a TweenCallback around the dynamic value, so the Lua side
                // can pass its own function object.
                DG.Tweening.TweenCallback dr2 = CapsLuaDelegateGenerator.CreateDelegate<DG.Tweening.TweenCallback>(callback as Capstones.Dynamic.BaseDynamic);
                DG.Tweening.Sequence r2 = DG.Tweening.TweenSettingsExtensions.AppendCallback(s, dr2);
                LuaTransHelper.PushLua(l, r2);
            }
            else
            {
                // Neither a TweenCallback nor a BaseDynamic: false hands the call on to the
                // reflective path.
                return false;
            }
            // Reached only after one of the two branches above has pushed the returned Sequence.
            return true;
        }
    }
}
