/*
 * Exposes a set of Unity engine types to Lua through hand-written accessor tables nested in
 * LuaPrecompiledPropertyHolder. Each binding class names its Unity type through BindingType and,
 * in its constructor, stores static delegates in the inherited PropertyInfos and MethodInfos
 * tables, keyed by the exact Lua-side name. Getters read a value and push it onto the Lua stack at
 * l; setters and calls read their input from the stack and apply it to the target. Instance
 * bindings cast the raw or target object to their Unity type, while the Application, Time,
 * RenderMode and Screen bindings read static members and ignore raw. Every delegate shown returns
 * true once its work is done.
 */
using System;
using Capstones.LuaWrap;
using UnityEngine;
using UnityEngine.UI;
using Type = System.Type;
using Capstones.Dynamic;
using Capstones.LuaLib;

public partial class LuaPrecompiledPropertyHolder
{
    partial class LuaPropertyPrecompiled_UnityEngine_UI_Image : LuaPropertyPrecompiled_UnityEngine_Behaviour
    {
        /// <summary>
        /// Pushes the image's current material through LuaTransHelper, so the Lua side receives
        /// whatever Material object (or null) Unity returns.
        /// </summary>
        static bool Get_material(nint l, object raw, string key)
        {
            Image obj = (Image)raw;
            Material ret = obj.material;
            LuaTransHelper.PushLua(l, ret);
            return true;
        }

        /// <summary>
        /// The new value sits at valindex; it is fetched as userdata and unwrapped to a Material
        /// before being assigned to the image.
        /// </summary>
        static bool Set_material(nint l, object raw, string key, int valindex)
        {
            Image obj = (Image)raw;
            Material val = DynamicHelper.UnwrapDynamic<Material>(LuaUserDataHelper.GetUserData(l, valindex));
            obj.material = val;
            return true;
        }
    }
    /// <summary>
    /// Adds no members here and does not touch PropertyInfos or MethodInfos; its only override is
    /// BindingType, pointing at UI.Mask.
    /// </summary>
    class LuaPropertyPrecompiled_UnityEngine_UI_Mask : LuaPropertyPrecompiled_UnityEngine_Behaviour
    {
        public LuaPropertyPrecompiled_UnityEngine_UI_Mask()
        {

        }

        protected override Type BindingType { get { return typeof(UnityEngine.UI.Mask); } }
    }
    class LuaPropertyPrecompiled_UnityEngine_AudioSource : LuaPropertyPrecompiled_UnityEngine_Behaviour
    {
        /// <summary>
        /// Each key must match the Lua member name exactly, because lookups go through these tables
        /// by string. isPlaying is read-only since no Set delegate is given.
        /// </summary>
        public LuaPropertyPrecompiled_UnityEngine_AudioSource()
        {
            PropertyInfos["isPlaying"] = new PropertyInfo { Get = Get_isPlaying }; ;
            MethodInfos["Play"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Play };
            MethodInfos["Pause"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Pause };
            MethodInfos["PlayDelayed"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_PlayDelayed };
            MethodInfos["PlayOneShot"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_PlayOneShot };
            MethodInfos["PlayScheduled"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_PlayScheduled };
            MethodInfos["Stop"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Stop };
        }

        protected override Type BindingType { get { return typeof(AudioSource); } }

        static bool Get_isPlaying(nint l, object raw, string key)
        {
            AudioSource obj = (AudioSource)raw;
            bool ret = obj.isPlaying;
            LuaCoreLib.pushboolean(l, ret);
            return true;
        }

        /// <summary>
        /// Arguments are read from stack index 2 onward, so index 1 is never read by these calls.
        /// </summary>
        static bool Call_Play(nint l, object target)
        {
            AudioSource obj = (AudioSource)target;
            // A top of exactly 2 means one argument was passed, e.g. Play(44100) truncates the
            // number to a ulong delay; any other count, including extra arguments, falls through
            // to the parameterless Play.
            if (LuaCoreLib.gettop(l) == 2)
            {
                ulong delay = (ulong)LuaCoreLib.tonumber(l, 2);
                obj.Play(delay);
            }
            else
            {
                obj.Play();
            }
            return true;
        }

        static bool Call_Pause(nint l, object target)
        {
            AudioSource obj = (AudioSource)target;
            obj.Pause();
            return true;
        }

        static bool Call_PlayDelayed(nint l, object target)
        {
            AudioSource obj = (AudioSource)target;
            // The Lua number is narrowed to float; Unity treats it as a delay in seconds, so 1.5
            // starts playback one and a half seconds later.
            float delay = (float)LuaCoreLib.tonumber(l, 2);
            obj.PlayDelayed(delay);
            return true;
        }

        static bool Call_PlayOneShot(nint l, object target)
        {
            AudioSource obj = (AudioSource)target;
            // With three stack slots the call reads a clip at 2 and a volume at 3, e.g.
            // PlayOneShot(clip, 0.5) plays at half volume; otherwise only the clip at index 2 is
            // read.
            if (LuaCoreLib.gettop(l) == 3)
            {
                AudioClip clip = DynamicHelper.UnwrapDynamic<AudioClip>(LuaTransHelper.GetLua(l, 2));
                float volumeScale = (float)LuaCoreLib.tonumber(l, 3);
                obj.PlayOneShot(clip, volumeScale);
            }
            else
            {
                AudioClip clip = DynamicHelper.UnwrapDynamic<AudioClip>(LuaTransHelper.GetLua(l, 2));
                obj.PlayOneShot(clip);
            }
            return true;
        }

        static bool Call_PlayScheduled(nint l, object target)
        {
            AudioSource obj = (AudioSource)target;
            // Kept as a double with no narrowing, because PlayScheduled takes an absolute time on
            // Unity's audio DSP clock.
            double time = LuaCoreLib.tonumber(l, 2);
            obj.PlayScheduled(time);
            return true;
        }

        static bool Call_Stop(nint l, object target)
        {
            AudioSource obj = (AudioSource)target;
            obj.Stop();
            return true;
        }
    }

    /// <summary>
    /// Like the Mask binding, only BindingType is supplied and no names are registered here.
    /// </summary>
    class LuaPropertyPrecompiled_UnityEngine_Canvas : LuaPropertyPrecompiled_UnityEngine_Behaviour
    {
        public LuaPropertyPrecompiled_UnityEngine_Canvas()
        {

        }

        protected override Type BindingType { get { return typeof(UnityEngine.Canvas); } }
    }

    /// <summary>
    /// Binds static members of Application, so the raw argument passed to the getters is never
    /// used.
    /// </summary>
    class LuaPropertyPrecompiled_UnityEngine_Application : LuaPropertyPrecompiledBase
    {
        public LuaPropertyPrecompiled_UnityEngine_Application()
        {
            PropertyInfos["isEditor"] = new PropertyInfo { Get = Get_isEditor }; ;
            PropertyInfos["loadedLevelName"] = new PropertyInfo { Get = Get_loadedLevelName }; ;
        }

        protected override Type BindingType { get { return typeof(UnityEngine.Application); } }

        static bool Get_isEditor(nint l, object raw, string key)
        {
            var ret = UnityEngine.Application.isEditor;
            LuaCoreLib.pushboolean(l, ret);
            return true;
        }

        static bool Get_loadedLevelName(nint l, object raw, string key)
        {
            // Reads the scene name Unity reports and pushes it as a Lua value through
            // LuaTransHelper.
            var ret = UnityEngine.Application.loadedLevelName;
            LuaTransHelper.PushLua(l, ret);
            return true;
        }
    }

    class LuaPropertyPrecompiled_UnityEngine_Time : LuaPropertyPrecompiledBase
    {
        public LuaPropertyPrecompiled_UnityEngine_Time()
        {
            // Only timeScale gets a Set delegate; the other four Time entries are read-only from
            // Lua.
            PropertyInfos["frameCount"] = new PropertyInfo { Get = Get_frameCount }; ;
            PropertyInfos["realtimeSinceStartup"] = new PropertyInfo { Get = Get_realtimeSinceStartup }; ;
            PropertyInfos["deltaTime"] = new PropertyInfo { Get = Get_deltaTime }; ;
            PropertyInfos["unscaledTime"] = new PropertyInfo { Get = Get_unscaledTime }; ;
            PropertyInfos["timeScale"] = new PropertyInfo { Get = Get_timeScale, Set = Set_timeScale }; ;
        }

        protected override Type BindingType { get { return typeof(UnityEngine.Time); } }

        static bool Get_frameCount(nint l, object raw, string key)
        {
            // frameCount is an int but is pushed through pushnumber, so Lua receives it as a plain
            // number.
            var ret = UnityEngine.Time.frameCount;
            LuaCoreLib.pushnumber(l, ret);
            return true;
        }

        static bool Get_realtimeSinceStartup(nint l, object raw, string key)
        {
            var ret = UnityEngine.Time.realtimeSinceStartup;
            LuaCoreLib.pushnumber(l, ret);
            return true;
        }

        static bool Get_deltaTime(nint l, object raw, string key)
        {
            var ret = UnityEngine.Time.deltaTime;
            LuaCoreLib.pushnumber(l, ret);
            return true;
        }

        static bool Get_unscaledTime(nint l, object raw, string key)
        {
            // unscaledTime is not affected by timeScale, so it keeps advancing even after Lua sets
            // timeScale to 0.
            var ret = UnityEngine.Time.unscaledTime;
            LuaCoreLib.pushnumber(l, ret);
            return true;
        }

        static bool Get_timeScale(nint l, object raw, string key)
        {
            var ret = UnityEngine.Time.timeScale;
            LuaCoreLib.pushnumber(l, ret);
            return true;
        }

        static bool Set_timeScale(nint l, object raw, string key, int valindex)
        {
            // The Lua number is narrowed to float before assignment; setting 0.5 makes
            // Time.deltaTime half of the real frame time, and 0 stops scaled time.
            var val = (float)LuaCoreLib.tonumber(l, valindex);
            UnityEngine.Time.timeScale = val;
            return true;
        }
    }

    class LuaPropertyPrecompiled_UnityEngine_RenderMode : LuaPropertyPrecompiledBase
    {
        /// <summary>
        /// Enum members are exposed as read-only properties so Lua can write RenderMode.WorldSpace
        /// and get the enum value back.
        /// </summary>
        public LuaPropertyPrecompiled_UnityEngine_RenderMode()
        {
            PropertyInfos["ScreenSpaceOverlay"] = new PropertyInfo { Get = Get_ScreenSpaceOverlay }; ;
            PropertyInfos["ScreenSpaceCamera"] = new PropertyInfo { Get = Get_ScreenSpaceCamera }; ;
            PropertyInfos["WorldSpace"] = new PropertyInfo { Get = Get_WorldSpace }; ;
        }

        protected override Type BindingType { get { return typeof(UnityEngine.RenderMode); } }

        static bool Get_ScreenSpaceOverlay(nint l, object raw, string key)
        {
            // The value is pushed through LuaTransHelper rather than as a raw number, so Lua
            // receives it in whatever form that helper produces for an enum.
            var ret = UnityEngine.RenderMode.ScreenSpaceOverlay;
            LuaTransHelper.PushLua(l, ret);
            return true;
        }

        static bool Get_ScreenSpaceCamera(nint l, object raw, string key)
        {
            var ret = UnityEngine.RenderMode.ScreenSpaceCamera;
            LuaTransHelper.PushLua(l, ret);
            return true;
        }

        static bool Get_WorldSpace(nint l, object raw, string key)
        {
            var ret = UnityEngine.RenderMode.WorldSpace;
            LuaTransHelper.PushLua(l, ret);
            return true;
        }
    }

    class LuaPropertyPrecompiled_UnityEngine_Screen : LuaPropertyPrecompiledBase
    {
        public LuaPropertyPrecompiled_UnityEngine_Screen()
        {
            PropertyInfos["width"] = new PropertyInfo { Get = Get_width }; ;
            PropertyInfos["height"] = new PropertyInfo { Get = Get_height }; ;
        }

        protected override Type BindingType { get { return typeof(UnityEngine.Screen); } }

        /// <summary>
        /// Screen size comes from a static getter and ignores raw; unlike the Time getters, the int
        /// is pushed through LuaTransHelper.PushLua.
        /// </summary>
        static bool Get_width(nint l, object raw, string key)
        {
            var ret = UnityEngine.Screen.width;
            LuaTransHelper.PushLua(l, ret);
            return true;
        }

        static bool Get_height(nint l, object raw, string key)
        {
            var ret = UnityEngine.Screen.height;
            LuaTransHelper.PushLua(l, ret);
            return true;
        }
    }

    partial class LuaPropertyPrecompiled_UnityEngine_PlayerPrefs : LuaPropertyPrecompiledBase
    {
    }
}
