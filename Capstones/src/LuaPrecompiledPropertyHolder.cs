/*
 * Keeps process-wide registries that map a CLR type to its precompiled Lua binding, to that
 * binding's method table and, for bindings that also implement ILuaValueTypePrecompiled, to a
 * value-type handler. Each binding registers itself in the base constructor under the type its
 * BindingType reports, so constructing the static fields at the end of the class is what fills the
 * registries. Property reads and writes by key go through Get and Set, which look the key up in
 * the binding's PropertyInfos table, run the stored delegate, and report failures to the Lua state
 * through LuaStateHelper.LogError instead of throwing. Method calls go through
 * LuaMethodPrecompiledCoreBase objects stored in MethodInfos.
 */
using System;
using System.Collections.Generic;
using Capstones.LuaWrap;
using DG.Tweening;
using DG.Tweening.Core;
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class LuaPrecompiledPropertyHolder
{
    /// <summary>
    /// No initializer on purpose: the getter creates the dictionary on first use, so a binding
    /// registering during static initialization always finds one, whatever order the binding fields
    /// are built in.
    /// </summary>
    private static Dictionary<Type, ILuaPropertyPrecompiled> _Holder;
    /// <summary>
    /// Keyed by BindingType. The constructor assigns through the indexer, so a later registration
    /// for the same type silently replaces the earlier one instead of throwing on a duplicate key.
    /// </summary>
    public static Dictionary<Type, ILuaPropertyPrecompiled> Holder
    {
        get
        {
            if (_Holder == null) { _Holder = new Dictionary<Type, ILuaPropertyPrecompiled>(); }
            return _Holder;
        }
    }

    /// <summary>
    /// Same lazy creation as _Holder, for the same reason: it is written from binding constructors
    /// during static initialization.
    /// </summary>
    private static Dictionary<Type, Dictionary<string, ILuaMethodPrecompiledCore>> _Methods;
    /// <summary>
    /// Each value is the binding's own MethodInfos dictionary object, not a copy, so entries added
    /// to it after the base constructor has registered it are still seen through this map.
    /// </summary>
    public static Dictionary<Type, Dictionary<string, ILuaMethodPrecompiledCore>> Methods
    {
        get
        {
            if (_Methods == null) { _Methods = new Dictionary<Type, Dictionary<string, ILuaMethodPrecompiledCore>>(); }
            return _Methods;
        }
    }

    /// <summary>
    /// Only filled for bindings that implement ILuaValueTypePrecompiled; other bound types have no
    /// entry here.
    /// </summary>
    private static Dictionary<Type, ILuaValueTypePrecompiled> _ValueTypes;
    public static Dictionary<Type, ILuaValueTypePrecompiled> ValueTypes
    {
        get
        {
            if (_ValueTypes == null) { _ValueTypes = new Dictionary<Type, ILuaValueTypePrecompiled>(); }
            return _ValueTypes;
        }
    }

    /// <summary>
    /// Base for every per-type binding: subclasses fill PropertyInfos and MethodInfos and override
    /// BindingType, and the base constructor publishes them to the three static registries.
    /// </summary>
    public class LuaPropertyPrecompiledBase : ILuaPropertyPrecompiled
    {
        /// <summary>
        /// Keyed by the exact key string passed to Get and Set; the default string comparer makes
        /// lookups case-sensitive, so "Name" and "name" are different entries.
        /// </summary>
        protected Dictionary<string, PropertyInfo> PropertyInfos = new Dictionary<string, PropertyInfo>();
        protected Dictionary<string, ILuaMethodPrecompiledCore> MethodInfos = new Dictionary<string, ILuaMethodPrecompiledCore>();
        /// <summary>
        /// Field initializers above have already run when this body executes, so MethodInfos is
        /// non-null at the moment it is registered.
        /// </summary>
        protected LuaPropertyPrecompiledBase()
        {
            // The virtual call dispatches to the most-derived override even inside the base
            // constructor, so for example the CapsUnityLuaBehav binding registers under
            // typeof(CapsUnityLuaBehav), not under Behaviour.
            Type t = this.BindingType;
            LuaPrecompiledPropertyHolder.Holder[t] = this;
            LuaPrecompiledPropertyHolder.Methods[t] = this.MethodInfos;
            // A binding that implements ILuaValueTypePrecompiled is entered in both Holder and
            // ValueTypes under the same type.
            if (this is ILuaValueTypePrecompiled) { LuaPrecompiledPropertyHolder.ValueTypes[t] = this as ILuaValueTypePrecompiled; }
        }

        #region Raw Get & Set
        /// <summary>
        /// Returns true whenever this binding knows the key, even if the read failed and was only
        /// logged; false means the key is unknown here and nothing was logged, leaving the caller
        /// to look elsewhere.
        /// </summary>
        public bool Get(IntPtr l, object raw, string key)
        {
            PropertyInfo pi;
            // Example: a key with a getter returns true after running it; a key absent from
            // PropertyInfos falls straight through to return false.
            if (this.PropertyInfos.TryGetValue(key, out pi))
            {
                if (pi.Get != null)
                {
                    try
                    {
                        // The getter reports its own failure by returning false, which is logged
                        // as a plain "cannot index" error.
                        if (!pi.Get(l, raw, key))
                        {
                            LuaStateHelper.LogError(
                                l,
                                this.GetType().Name + ": cannot index '" + key + "'."
                                );
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions from the getter stop here: a message naming the binding class
                        // and key is logged first, then the exception itself.
                        LuaStateHelper.LogError(
                            l,
                            this.GetType().Name + ": cannot index '" + key + "'. Error happened."
                            );
                        LuaStateHelper.LogError(l, e);
                    }
                }
                else
                {
                    // An entry whose Get is null was registered with only a setter, hence the
                    // write-only hint.
                    LuaStateHelper.LogError(
                        l,
                        this.GetType().Name + ": cannot index '" + key + "'. Write-only?"
                        );
                }

                // Reached on success and on every logged failure alike, so a known key is never
                // treated as missing.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirror of Get for assignment; valindex is handed unchanged to the setter delegate, which
        /// decides how to read the value from the Lua state.
        /// </summary>
        public bool Set(IntPtr l, object raw, string key, int valindex)
        {
            PropertyInfo pi;
            if (this.PropertyInfos.TryGetValue(key, out pi))
            {
                if (pi.Set != null)
                {
                    try
                    {
                        // A false return from the setter is logged, but Set still reports the key
                        // as handled.
                        if (!pi.Set(l, raw, key, valindex))
                        {
                            LuaStateHelper.LogError(
                                l,
                                this.GetType().Name + ": cannot set index '" + key + "'."
                                );
                        }
                    }
                    catch (Exception e)
                    {
                        // As in Get, the exception is logged in two calls and not rethrown.
                        LuaStateHelper.LogError(
                            l,
                            this.GetType().Name + ": cannot set index '" + key + "'. Error happened."
                            );
                        LuaStateHelper.LogError(l, e);
                    }
                }
                else
                {
                    // An entry whose Set is null was registered with only a getter, hence the
                    // read-only hint.
                    LuaStateHelper.LogError(
                        l,
                        this.GetType().Name + ": cannot set index '" + key + "'. Read-only?"
                        );
                }

                // True for any known key regardless of outcome; false is kept for keys this
                // binding does not have.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Default key is System.Object. A subclass that does not override this registers under
        /// object, and since registration overwrites, only the last such binding constructed would
        /// remain in the registries.
        /// </summary>
        protected virtual Type BindingType { get { return typeof(System.Object); } }

        /// <summary>
        /// Signature for a precompiled method call on a target object; the bool result is the
        /// success signal passed back from Call.
        /// </summary>
        protected delegate bool CallFunc(IntPtr l, object target);
        protected class LuaMethodPrecompiledCoreBase : ILuaMethodPrecompiledCore
        {
            /// <summary>
            /// Public field so a binding can assign the delegate after constructing the method
            /// object.
            /// </summary>
            public CallFunc CallFunc;
            public bool Call(IntPtr l, object target)
            {
                // With no delegate assigned the call reports false, the same value a failing
                // delegate would give.
                if (this.CallFunc != null) { return this.CallFunc(l, target); }
                return false;
            }
        }

        /// <summary>
        /// Getter and setter shapes stored in PropertyInfo; both receive the key, so one delegate
        /// could serve several keys.
        /// </summary>
        protected delegate bool GetFunc(IntPtr l, object raw, string key);
        protected delegate bool SetFunc(IntPtr l, object raw, string key, int valindex);
        /// <summary>
        /// A struct: TryGetValue hands Get and Set a copy, so changing a field on a fetched entry
        /// does not change the table; replace the whole entry to update it.
        /// </summary>
        protected struct PropertyInfo
        {
            /// <summary>
            /// Null when the property cannot be read through this binding.
            /// </summary>
            public GetFunc Get;
            /// <summary>
            /// Null when the property cannot be written through this binding.
            /// </summary>
            public SetFunc Set;
        }
        #endregion
    }
    #region LuaPropertyPrecompiled Classes
    /// <summary>
    /// Within this file static fields are initialized in textual order, so this binding registers
    /// before the Behaviour binding further down; their keys differ, so neither overwrites the
    /// other.
    /// </summary>
    private static LuaPropertyPrecompiled_CapsUnityLuaBehav _LuaPropertyPrecompiled_CapsUnityLuaBehav = new LuaPropertyPrecompiled_CapsUnityLuaBehav();
    /// <summary>
    /// Only BindingType is overridden: the Behaviour binding's constructor fills this instance's
    /// own PropertyInfos and MethodInfos, giving CapsUnityLuaBehav the same members under a
    /// separate registry key.
    /// </summary>
    private class LuaPropertyPrecompiled_CapsUnityLuaBehav : LuaPropertyPrecompiled_UnityEngine_Behaviour
    {

        protected override Type BindingType { get { return typeof(global::CapsUnityLuaBehav); } }
    }

    private static LuaPropertyPrecompiled_Capstones_UnityFramework_ResManager _LuaPropertyPrecompiled_Capstones_UnityFramework_ResManager = new LuaPropertyPrecompiled_Capstones_UnityFramework_ResManager();
    private partial class LuaPropertyPrecompiled_Capstones_UnityFramework_ResManager : LuaPropertyPrecompiledBase
    {

        /// <summary>
        /// Static slots, so each delegate stored here is shared by every instance of this binding
        /// class.
        /// </summary>
        private static CallFunc CachedCall0;
        private static CallFunc CachedCall1;
        private static CallFunc CachedCall2;
        private static CallFunc CachedCall3;
        private static CallFunc CachedCall4;
        private static CallFunc CachedCall5;
        private static CallFunc CachedCall6;
        private static CallFunc CachedCall7;
        private static CallFunc CachedCall8;
        private static CallFunc CachedCall9;
        private static CallFunc CachedCall10;
        private static CallFunc CachedCall11;
    }

    /// <summary>
    /// These fields are never read in this class; each exists so that its construction runs the
    /// base constructor and registers the binding for its type.
    /// </summary>
    private static LuaPropertyPrecompiled_Capstones_UnityFramework_ResManager_PackedSceneObjs _LuaPropertyPrecompiled_Capstones_UnityFramework_ResManager_PackedSceneObjs = new LuaPropertyPrecompiled_Capstones_UnityFramework_ResManager_PackedSceneObjs();

    private static LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest _LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest = new LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest();

    private static LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestData _LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestData = new LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestData();

    private static LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestDataJson _LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestDataJson = new LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestDataJson();

    private static LuaPropertyPrecompiled_ScrollRectExSameSize _LuaPropertyPrecompiled_ScrollRectExSameSize = new LuaPropertyPrecompiled_ScrollRectExSameSize();

    private static LuaPropertyPrecompiled_ScrollRectExSameSize_Direction _LuaPropertyPrecompiled_ScrollRectExSameSize_Direction = new LuaPropertyPrecompiled_ScrollRectExSameSize_Direction();

    private static LuaPropertyPrecompiled_UIExt_BytesImageSource _LuaPropertyPrecompiled_UIExt_BytesImageSource = new LuaPropertyPrecompiled_UIExt_BytesImageSource();

    private static LuaPropertyPrecompiled_DG_Tweening_Core_DOTweenComponent _LuaPropertyPrecompiled_DG_Tweening_Core_DOTweenComponent = new LuaPropertyPrecompiled_DG_Tweening_Core_DOTweenComponent();

    private static LuaPropertyPrecompiled_DG_Tweening_ShortcutExtensions _LuaPropertyPrecompiled_DG_Tweening_ShortcutExtensions = new LuaPropertyPrecompiled_DG_Tweening_ShortcutExtensions();

    private static LuaPropertyPrecompiled_DG_Tweening_TweenSettingsExtensions _LuaPropertyPrecompiled_DG_Tweening_TweenSettingsExtensions = new LuaPropertyPrecompiled_DG_Tweening_TweenSettingsExtensions();

    private static LuaPropertyPrecompiled_DG_Tweening_DOTween _LuaPropertyPrecompiled_DG_Tweening_DOTween = new LuaPropertyPrecompiled_DG_Tweening_DOTween();

    private static LuaPropertyPrecompiled_DG_Tweening_LoopType _LuaPropertyPrecompiled_DG_Tweening_LoopType = new LuaPropertyPrecompiled_DG_Tweening_LoopType();

    private static LuaPropertyPrecompiled_DG_Tweening_Ease _LuaPropertyPrecompiled_DG_Tweening_Ease = new LuaPropertyPrecompiled_DG_Tweening_Ease();

    private static LuaPropertyPrecompiled_FxPro _LuaPropertyPrecompiled_FxPro = new LuaPropertyPrecompiled_FxPro();

    private static LuaPropertyPrecompiled_System_Object _LuaPropertyPrecompiled_System_Object = new LuaPropertyPrecompiled_System_Object();

    private static LuaPropertyPrecompiled_UnityEngine_Object _LuaPropertyPrecompiled_UnityEngine_Object = new LuaPropertyPrecompiled_UnityEngine_Object();

    private static LuaPropertyPrecompiled_UnityEngine_GameObject _LuaPropertyPrecompiled_UnityEngine_GameObject = new LuaPropertyPrecompiled_UnityEngine_GameObject();

    private static LuaPropertyPrecompiled_UnityEngine_Component _LuaPropertyPrecompiled_UnityEngine_Component = new LuaPropertyPrecompiled_UnityEngine_Component();

    private static LuaPropertyPrecompiled_UnityEngine_Behaviour _LuaPropertyPrecompiled_UnityEngine_Behaviour = new LuaPropertyPrecompiled_UnityEngine_Behaviour();

    private static LuaPropertyPrecompiled_UnityEngine_UI_Text _LuaPropertyPrecompiled_UnityEngine_UI_Text = new LuaPropertyPrecompiled_UnityEngine_UI_Text();

    private static LuaPropertyPrecompiled_UnityEngine_Transform _LuaPropertyPrecompiled_UnityEngine_Transform = new LuaPropertyPrecompiled_UnityEngine_Transform();

    private static LuaPropertyPrecompiled_UnityEngine_RectTransform _LuaPropertyPrecompiled_UnityEngine_RectTransform = new LuaPropertyPrecompiled_UnityEngine_RectTransform();

    private static LuaPropertyPrecompiled_UnityEngine_UI_Image _LuaPropertyPrecompiled_UnityEngine_UI_Image = new LuaPropertyPrecompiled_UnityEngine_UI_Image();

    private static LuaPropertyPrecompiled_UnityEngine_UI_Mask _LuaPropertyPrecompiled_UnityEngine_UI_Mask = new LuaPropertyPrecompiled_UnityEngine_UI_Mask();

    private static LuaPropertyPrecompiled_UnityEngine_AudioSource _LuaPropertyPrecompiled_UnityEngine_AudioSource = new LuaPropertyPrecompiled_UnityEngine_AudioSource();

    private static LuaPropertyPrecompiled_UnityEngine_Canvas _LuaPropertyPrecompiled_UnityEngine_Canvas = new LuaPropertyPrecompiled_UnityEngine_Canvas();

    private static LuaPropertyPrecompiled_UnityEngine_Application _LuaPropertyPrecompiled_UnityEngine_Application = new LuaPropertyPrecompiled_UnityEngine_Application();

    private static LuaPropertyPrecompiled_UnityEngine_Time _LuaPropertyPrecompiled_UnityEngine_Time = new LuaPropertyPrecompiled_UnityEngine_Time();

    private static LuaPropertyPrecompiled_UnityEngine_RenderMode _LuaPropertyPrecompiled_UnityEngine_RenderMode = new LuaPropertyPrecompiled_UnityEngine_RenderMode();

    private static LuaPropertyPrecompiled_UnityEngine_Screen _LuaPropertyPrecompiled_UnityEngine_Screen = new LuaPropertyPrecompiled_UnityEngine_Screen();

    private static LuaPropertyPrecompiled_UnityEngine_PlayerPrefs _LuaPropertyPrecompiled_UnityEngine_PlayerPrefs = new LuaPropertyPrecompiled_UnityEngine_PlayerPrefs();

    private static LuaPropertyPrecompiled_UnityEngine_EventSystems_PointerEventData _LuaPropertyPrecompiled_UnityEngine_EventSystems_PointerEventData = new LuaPropertyPrecompiled_UnityEngine_EventSystems_PointerEventData();

    private static LuaPropertyPrecompiled_UnityEngine_EventSystems_RaycastResult _LuaPropertyPrecompiled_UnityEngine_EventSystems_RaycastResult = new LuaPropertyPrecompiled_UnityEngine_EventSystems_RaycastResult();

    /// <summary>
    /// If a binding class implements ILuaValueTypePrecompiled, constructing it also adds it to
    /// ValueTypes under its BindingType.
    /// </summary>
    private static LuaPropertyPrecompiled_UnityEngine_Vector2 _LuaPropertyPrecompiled_UnityEngine_Vector2 = new LuaPropertyPrecompiled_UnityEngine_Vector2();

    private static LuaPropertyPrecompiled_UnityEngine_Vector3 _LuaPropertyPrecompiled_UnityEngine_Vector3 = new LuaPropertyPrecompiled_UnityEngine_Vector3();

    private static LuaPropertyPrecompiled_UnityEngine_Quaternion _LuaPropertyPrecompiled_UnityEngine_Quaternion = new LuaPropertyPrecompiled_UnityEngine_Quaternion();

    private static LuaPropertyPrecompiled_UnityEngine_Rect _LuaPropertyPrecompiled_UnityEngine_Rect = new LuaPropertyPrecompiled_UnityEngine_Rect();

    private static LuaPropertyPrecompiled_UnityEngine_Color _LuaPropertyPrecompiled_UnityEngine_Color = new LuaPropertyPrecompiled_UnityEngine_Color();

    private static LuaPropertyPrecompiled_UnityEngine_Animator _LuaPropertyPrecompiled_UnityEngine_Animator = new LuaPropertyPrecompiled_UnityEngine_Animator();

    private static LuaPropertyPrecompiled_UnityEngine_Camera _LuaPropertyPrecompiled_UnityEngine_Camera = new LuaPropertyPrecompiled_UnityEngine_Camera();

    private static LuaPropertyPrecompiled_UnityEngine_Renderer _LuaPropertyPrecompiled_UnityEngine_Renderer = new LuaPropertyPrecompiled_UnityEngine_Renderer();

    private static LuaPropertyPrecompiled_UnityEngine_MeshRenderer _LuaPropertyPrecompiled_UnityEngine_MeshRenderer = new LuaPropertyPrecompiled_UnityEngine_MeshRenderer();

    private static LuaPropertyPrecompiled_UnityEngine_SkinnedMeshRenderer _LuaPropertyPrecompiled_UnityEngine_SkinnedMeshRenderer = new LuaPropertyPrecompiled_UnityEngine_SkinnedMeshRenderer();

    private static LuaPropertyPrecompiled_UnityEngine_Resources _LuaPropertyPrecompiled_UnityEngine_Resources = new LuaPropertyPrecompiled_UnityEngine_Resources();

    private static LuaPropertyPrecompiled_System_GC _LuaPropertyPrecompiled_System_GC = new LuaPropertyPrecompiled_System_GC();

    private static LuaPropertyPrecompiled_UnityEngine_DepthTextureMode _LuaPropertyPrecompiled_UnityEngine_DepthTextureMode = new LuaPropertyPrecompiled_UnityEngine_DepthTextureMode();

    private static LuaPropertyPrecompiled_UnityEngine_Shader _LuaPropertyPrecompiled_UnityEngine_Shader = new LuaPropertyPrecompiled_UnityEngine_Shader();

    private static LuaPropertyPrecompiled_UnityEngine_Material _LuaPropertyPrecompiled_UnityEngine_Material = new LuaPropertyPrecompiled_UnityEngine_Material();

    private static LuaPropertyPrecompiled_UnityEngine_UI_Slider _LuaPropertyPrecompiled_UnityEngine_UI_Slider = new LuaPropertyPrecompiled_UnityEngine_UI_Slider();

    private static LuaPropertyPrecompiled_UnityEngine_Light _LuaPropertyPrecompiled_UnityEngine_Light = new LuaPropertyPrecompiled_UnityEngine_Light();

    private static LuaPropertyPrecompiled_UnityEngine_RenderTexture _LuaPropertyPrecompiled_UnityEngine_RenderTexture = new LuaPropertyPrecompiled_UnityEngine_RenderTexture();

    private static LuaPropertyPrecompiled_UnityEngine_RenderTextureFormat _LuaPropertyPrecompiled_UnityEngine_RenderTextureFormat = new LuaPropertyPrecompiled_UnityEngine_RenderTextureFormat();

    private static LuaPropertyPrecompiled_UnityEngine_RenderTextureReadWrite _LuaPropertyPrecompiled_UnityEngine_RenderTextureReadWrite = new LuaPropertyPrecompiled_UnityEngine_RenderTextureReadWrite();

    private static LuaPropertyPrecompiled_UnityEngine_TextureFormat _LuaPropertyPrecompiled_UnityEngine_TextureFormat = new LuaPropertyPrecompiled_UnityEngine_TextureFormat();

    private static LuaPropertyPrecompiled_UnityEngine_Texture2D _LuaPropertyPrecompiled_UnityEngine_Texture2D = new LuaPropertyPrecompiled_UnityEngine_Texture2D();

    /// <summary>
    /// Last field in textual order, so within this file its registration runs last and would win
    /// any clash with another binding over the same BindingType.
    /// </summary>
    private static LuaPropertyPrecompiled_System_Convert _LuaPropertyPrecompiled_System_Convert = new LuaPropertyPrecompiled_System_Convert();
    #endregion
}
