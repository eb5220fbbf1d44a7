/*
 * Exposes the static members of ResManager, the two fields of ResManager.PackedSceneObjs, and the
 * constructor, properties and instance methods of HttpRequest to Lua through precompiled handlers.
 * Each binding class fills the base class's MethodInfos or PropertyInfos tables in its
 * constructor, mapping a Lua-visible name to a static handler, and BindingType names the .NET type
 * those handlers serve. A handler reads its arguments from the Lua stack with GetLua, converts
 * them with UnwrapDynamic, calls the .NET member, and pushes any result back with PushLua. Where a
 * method has overloads, the handler chooses one by counting the values on the stack with gettop.
 */
using System;
using System.Collections.Generic;
using Capstones.LuaWrap;
using Capstones.UnityEngineEx;

public partial class LuaPrecompiledPropertyHolder
{
    partial class LuaPropertyPrecompiled_Capstones_UnityFramework_ResManager : LuaPropertyPrecompiledBase
    {
        /// <summary>
        /// Every handler registered here ignores its target parameter, because each ResManager
        /// method it forwards to is static.
        /// </summary>
        public LuaPropertyPrecompiled_Capstones_UnityFramework_ResManager()
        {
            MethodInfos[@"GetDistributeFlags"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_GetDistributeFlags };
            MethodInfos[@"PackSceneAndDialogs"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_PackSceneAndDialogs };
            MethodInfos[@"LoadSceneImmediate"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_LoadSceneImmediate };
            MethodInfos[@"LoadRes"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_LoadRes };
            MethodInfos[@"FindUICamera"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_FindUICamera };
            MethodInfos[@"DontDestroyOnLoad"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_DontDestroyOnLoad };
            MethodInfos[@"CreateCameraAndEventSystem"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_CreateCameraAndEventSystem };
            MethodInfos[@"DestroyAll"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_DestroyAll };
            MethodInfos[@"SaveCurObjects"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_SaveCurObjects };
            MethodInfos[@"LoadSceneAsync"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_LoadSceneAsync };
            MethodInfos[@"CanDestroyAll"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_CanDestroyAll };
            MethodInfos[@"PackSceneObj"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_PackSceneObj };
        }

        /// <summary>
        /// This type is the one all handlers in this class call into, and the base class pairs it
        /// with the name tables filled above.
        /// </summary>
        protected override Type BindingType
        {
            get { return typeof(Capstones.UnityFramework.ResManager); }
        }

        private static bool Call_GetDistributeFlags(IntPtr l, object target)
        {
            // Takes no arguments from the stack and pushes the returned string array back as a
            // single value.
            String[] result = Capstones.UnityFramework.ResManager.GetDistributeFlags();
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, result);
            return true;
        }

        private static bool Call_PackSceneAndDialogs(IntPtr l, object target)
        {
            // Only slot 2 is read, so any extra Lua arguments are ignored, and the value is
            // converted to a GameObject array before the call.
            UnityEngine.GameObject[] sceneObjs = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.GameObject[]>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
            Capstones.UnityFramework.ResManager.PackedSceneObjs result = Capstones.UnityFramework.ResManager.PackSceneAndDialogs(sceneObjs);
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, result);
            return true;
        }

        private static bool Call_LoadSceneImmediate(IntPtr l, object target)
        {
            // Arguments start at slot 2, so a stack of 4 holds three arguments. For example, a Lua
            // call passing "Main", true, false reaches this branch and forwards all three values;
            // passing only "Main", true leaves 3 on the stack and takes the next branch.
            if ((Capstones.LuaLib.LuaCoreLib.gettop(l) == 4))
            {
                String sceneName = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                // Both flags go through toboolean and are not type-checked, so any Lua value is
                // accepted and read by Lua truthiness.
                bool isLoadingShow = Capstones.LuaLib.LuaCoreLib.toboolean(l, 3);
                bool cacheOldScene = Capstones.LuaLib.LuaCoreLib.toboolean(l, 4);
                Capstones.UnityFramework.ResManager.LoadSceneImmediate(sceneName, isLoadingShow, cacheOldScene);
            }
            else if ((Capstones.LuaLib.LuaCoreLib.gettop(l) == 3))
            {
                String sceneName = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                bool isLoadingShow = Capstones.LuaLib.LuaCoreLib.toboolean(l, 3);
                Capstones.UnityFramework.ResManager.LoadSceneImmediate(sceneName, isLoadingShow);
            }
            else
            {
                // Every count other than 3 or 4 ends up here, including counts above 4, and only
                // slot 2 is read. No value is pushed in any branch, because LoadSceneImmediate's
                // result is not used.
                String sceneName = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                Capstones.UnityFramework.ResManager.LoadSceneImmediate(sceneName);
            }

            return true;
        }

        private static bool Call_LoadRes(IntPtr l, object target)
        {
            // With 3 on the stack, slot 3 supplies the System.Type used to load the resource. Any
            // other count uses the path-only overload and ignores further slots.
            if ((Capstones.LuaLib.LuaCoreLib.gettop(l) == 3))
            {
                String path = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                // The Lua value must unwrap to a System.Type object. A type name given as a plain
                // string is not looked up.
                System.Type type = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<System.Type>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 3));
                UnityEngine.Object result = Capstones.UnityFramework.ResManager.LoadRes(path, type);
                Capstones.LuaWrap.LuaTransHelper.PushLua(l, result);
            }
            else
            {
                String path = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                UnityEngine.Object result = Capstones.UnityFramework.ResManager.LoadRes(path);
                Capstones.LuaWrap.LuaTransHelper.PushLua(l, result);
            }

            return true;
        }

        private static bool Call_FindUICamera(IntPtr l, object target)
        {
            UnityEngine.Camera result = Capstones.UnityFramework.ResManager.FindUICamera();
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, result);
            return true;
        }

        private static bool Call_DontDestroyOnLoad(IntPtr l, object target)
        {
            // The object in slot 2 is passed straight through, and nothing is pushed back to Lua.
            UnityEngine.Object obj = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.Object>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
            Capstones.UnityFramework.ResManager.DontDestroyOnLoad(obj);
            return true;
        }

        private static bool Call_CreateCameraAndEventSystem(IntPtr l, object target)
        {
            UnityEngine.Camera result = Capstones.UnityFramework.ResManager.CreateCameraAndEventSystem();
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, result);
            return true;
        }

        private static bool Call_DestroyAll(IntPtr l, object target)
        {
            // Takes no arguments and pushes nothing; SaveCurObjects below follows the same
            // pattern.
            Capstones.UnityFramework.ResManager.DestroyAll();
            return true;
        }

        private static bool Call_SaveCurObjects(IntPtr l, object target)
        {
            Capstones.UnityFramework.ResManager.SaveCurObjects();
            return true;
        }

        private static bool Call_LoadSceneAsync(IntPtr l, object target)
        {
            // The overloads are chosen the same way as in LoadSceneImmediate. Both branches push
            // the returned LoadResAsyncRequest, so Lua receives that request object whichever
            // overload runs.
            if ((Capstones.LuaLib.LuaCoreLib.gettop(l) == 3))
            {
                String sceneName = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                bool isLoadingShow = Capstones.LuaLib.LuaCoreLib.toboolean(l, 3);
                Capstones.UnityFramework.ResManager.LoadResAsyncRequest result = Capstones.UnityFramework.ResManager.LoadSceneAsync(sceneName, isLoadingShow);
                Capstones.LuaWrap.LuaTransHelper.PushLua(l, result);
            }
            else
            {
                String sceneName = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                Capstones.UnityFramework.ResManager.LoadResAsyncRequest result = Capstones.UnityFramework.ResManager.LoadSceneAsync(sceneName);
                Capstones.LuaWrap.LuaTransHelper.PushLua(l, result);
            }

            return true;
        }

        private static bool Call_CanDestroyAll(IntPtr l, object target)
        {
            UnityEngine.Object obj = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.Object>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
            Capstones.UnityFramework.ResManager.CanDestroyAll(obj);
            return true;
        }

        private static bool Call_PackSceneObj(IntPtr l, object target)
        {
            // Takes no arguments and pushes the GameObject the call returns.
            UnityEngine.GameObject result = Capstones.UnityFramework.ResManager.PackSceneObj();
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, result);
            return true;
        }
    }

    class LuaPropertyPrecompiled_Capstones_UnityFramework_ResManager_PackedSceneObjs : LuaPropertyPrecompiledBase
    {
        /// <summary>
        /// Each of the two fields gets both a getter and a setter, so Lua can read and assign
        /// sceneObj and dialogObjs on a PackedSceneObjs instance.
        /// </summary>
        public LuaPropertyPrecompiled_Capstones_UnityFramework_ResManager_PackedSceneObjs()
        {
            PropertyInfos[@"sceneObj"] = new PropertyInfo() { Get = Get_sceneObj, Set = Set_sceneObj };
            PropertyInfos[@"dialogObjs"] = new PropertyInfo() { Get = Get_dialogObjs, Set = Set_dialogObjs };
        }

        protected override Type BindingType
        {
            get { return typeof(Capstones.UnityFramework.ResManager.PackedSceneObjs); }
        }

        private static bool Get_sceneObj(IntPtr l, object raw, string key)
        {
            // The raw instance is cast without a type check, so these handlers rely on being
            // reached only through the table bound to PackedSceneObjs.
            Capstones.UnityFramework.ResManager.PackedSceneObjs target = (Capstones.UnityFramework.ResManager.PackedSceneObjs)raw;
            UnityEngine.GameObject value = target.sceneObj;
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, value);
            return true;
        }

        private static bool Set_sceneObj(IntPtr l, object raw, string key, int valindex)
        {
            Capstones.UnityFramework.ResManager.PackedSceneObjs target = (Capstones.UnityFramework.ResManager.PackedSceneObjs)raw;
            // The new value is read from valindex, which the caller supplies, rather than from a
            // fixed slot as in the method handlers.
            UnityEngine.GameObject val = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.GameObject>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, valindex));
            target.sceneObj = val;
            return true;
        }

        private static bool Get_dialogObjs(IntPtr l, object raw, string key)
        {
            Capstones.UnityFramework.ResManager.PackedSceneObjs target = (Capstones.UnityFramework.ResManager.PackedSceneObjs)raw;
            // The list stored in the field is pushed as is, without copying it element by element.
            System.Collections.Generic.List<UnityEngine.GameObject> value = target.dialogObjs;
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, value);
            return true;
        }

        private static bool Set_dialogObjs(IntPtr l, object raw, string key, int valindex)
        {
            Capstones.UnityFramework.ResManager.PackedSceneObjs target = (Capstones.UnityFramework.ResManager.PackedSceneObjs)raw;
            // The unwrapped list replaces the field as a whole; its items are not merged into the
            // existing list.
            System.Collections.Generic.List<UnityEngine.GameObject> val = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<System.Collections.Generic.List<UnityEngine.GameObject>>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, valindex));
            target.dialogObjs = val;
            return true;
        }
    }

    class LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest : LuaPropertyPrecompiledBase
    {
        /// <summary>
        /// None of the three properties has a Set entry, so Lua can only read them. Construction
        /// and the two instance methods are reached through MethodInfos.
        /// </summary>
        public LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest()
        {
            PropertyInfos[@"HttpRequestData"] = new PropertyInfo() { Get = Get_HttpRequestData };
            PropertyInfos[@"IsDone"] = new PropertyInfo() { Get = Get_IsDone };
            PropertyInfos[@"Error"] = new PropertyInfo() { Get = Get_Error };
            MethodInfos[@""] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_Ctor };
            MethodInfos[@"StartRequest"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_StartRequest };
            MethodInfos[@"StopRequest"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_StopRequest };
        }

        protected override Type BindingType
        {
            get { return typeof(Capstones.UnityFramework.HttpRequest); }
        }

        private static bool Get_HttpRequestData(IntPtr l, object raw, string key)
        {
            // The raw parameter is ignored and the nested HttpRequestData type itself is pushed,
            // so Lua reads the type object through this property rather than any per-instance
            // data.
            System.Type type = typeof(Capstones.UnityFramework.HttpRequest.HttpRequestData);
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, type);
            return true;
        }

        private static bool Get_IsDone(IntPtr l, object raw, string key)
        {
            Capstones.UnityFramework.HttpRequest target = (Capstones.UnityFramework.HttpRequest)raw;
            bool isDone = target.IsDone;
            // The boolean is pushed as a native Lua boolean with pushboolean instead of going
            // through PushLua.
            Capstones.LuaLib.LuaCoreLib.pushboolean(l, isDone);
            return true;
        }

        private static bool Get_Error(IntPtr l, object raw, string key)
        {
            Capstones.UnityFramework.HttpRequest target = (Capstones.UnityFramework.HttpRequest)raw;
            String error = target.Error;
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, error);
            return true;
        }

        private static bool Call_Ctor(IntPtr l, object target)
        {
            // The constructor overload is chosen by stack size. A size of 5 gives url, sendData,
            // headers and requestType; 4 gives url, sendData and requestType; 3 is handled below;
            // any other count constructs from url alone.
            if ((Capstones.LuaLib.LuaCoreLib.gettop(l) == 5))
            {
                String url = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                Capstones.UnityFramework.HttpRequest.HttpRequestData sendData = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<Capstones.UnityFramework.HttpRequest.HttpRequestData>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 3));
                // Headers use the same HttpRequestData type as the send data, and they are read
                // from slot 4, between the data and the request type.
                Capstones.UnityFramework.HttpRequest.HttpRequestData headers = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<Capstones.UnityFramework.HttpRequest.HttpRequestData>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 4));
                String requestType = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 5));
                Capstones.UnityFramework.HttpRequest request = new Capstones.UnityFramework.HttpRequest(url, sendData, headers, requestType);
                Capstones.LuaWrap.LuaTransHelper.PushLua(l, request);
            }
            else if ((Capstones.LuaLib.LuaCoreLib.gettop(l) == 4))
            {
                String url = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                Capstones.UnityFramework.HttpRequest.HttpRequestData sendData = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<Capstones.UnityFramework.HttpRequest.HttpRequestData>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 3));
                String requestType = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 4));
                Capstones.UnityFramework.HttpRequest request = new Capstones.UnityFramework.HttpRequest(url, sendData, requestType);
                Capstones.LuaWrap.LuaTransHelper.PushLua(l, request);
            }
            else if ((Capstones.LuaLib.LuaCoreLib.gettop(l) == 3))
            {
                // With three values on the stack, slot 3 may hold either the send data or the
                // request type. Because of that, it is unwrapped both ways, as HttpRequestData and
                // as String.
                String url = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                Capstones.UnityFramework.HttpRequest.HttpRequestData sendData = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<Capstones.UnityFramework.HttpRequest.HttpRequestData>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 3));
                String requestType = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 3));

                // Check for overload conflicts of sendData
                if (sendData != null)
                {
                    // This branch runs when unwrapping slot 3 as HttpRequestData gives a non-null
                    // value. For example, url plus a data object builds a data request, while url
                    // plus a value that does not yield send data falls through to the url and
                    // request-type overload.
                    Capstones.UnityFramework.HttpRequest request = new Capstones.UnityFramework.HttpRequest(url, sendData);
                    Capstones.LuaWrap.LuaTransHelper.PushLua(l, request);
                }
                else
                {
                    Capstones.UnityFramework.HttpRequest request = new Capstones.UnityFramework.HttpRequest(url, requestType);
                    Capstones.LuaWrap.LuaTransHelper.PushLua(l, request);
                }
            }
            else
            {
                // This branch covers a stack of 2, a url only, and also any count of 6 or more,
                // which all use the url-only constructor.
                String url = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<String>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                Capstones.UnityFramework.HttpRequest request = new Capstones.UnityFramework.HttpRequest(url);
                Capstones.LuaWrap.LuaTransHelper.PushLua(l, request);
            }

            return true;
        }

        private static bool Call_StartRequest(IntPtr l, object target)
        {
            {
                // The target is the HttpRequest instance the method was invoked on, and it is cast
                // without a check. Nothing is pushed back to Lua, so the request's progress is
                // read afterwards through the IsDone and Error properties.
                Capstones.UnityFramework.HttpRequest self = (Capstones.UnityFramework.HttpRequest)target;
                self.StartRequest();
            }

            return true;
        }

        private static bool Call_StopRequest(IntPtr l, object target)
        {
            {
                // This handler mirrors StartRequest: it casts the same target, calls StopRequest
                // on it, and pushes no result to Lua.
                Capstones.UnityFramework.HttpRequest self = (Capstones.UnityFramework.HttpRequest)target;
                self.StopRequest();
            }

            return true;
        }
    }

    partial class LuaPropertyPrecompiled_Capstones_UnityFramework_HttpRequest_HttpRequestData : LuaPropertyPrecompiledBase
    {
    }
}
