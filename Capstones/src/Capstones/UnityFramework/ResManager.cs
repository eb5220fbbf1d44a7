using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using Capstones.Dynamic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Capstones.UnityFramework
{
    /// <summary>
    /// Loads the game's resources and switches its scenes.
    /// Resources are "Assets/..." paths read from the Assets folder copied beside the build output
    /// (AppContext.BaseDirectory/Assets):
    /// - .json, .txt and .bytes files load as a TextAsset named after the file.
    /// - .asset files hold a ScriptableObject as one JSON object: "class" names its type (full name or
    ///   short name), every other property is a serialized public field of that type, read with
    ///   System.Text.Json (fields of nested structs and classes included, lists and arrays as JSON
    ///   arrays, enums by number or name), e.g.
    ///   {"class":"AnimationClipListHolder","baseLayerClips":[{"nameHash":1,"name":"A01","totalFrame":60}],"upperBodyLayerClips":["Empty"]}
    /// Scenes are not written: loading a scene switches the engine to an empty scene of that name.
    /// </summary>
    public static class ResManager
    {
        public class PackedSceneObjs
        {
            public GameObject sceneObj;
            public List<GameObject> dialogObjs;
        }

        /// <summary>A scene load in progress: IsDone once the scene has switched.</summary>
        public class LoadResAsyncRequest
        {
            public bool IsDone;
        }

        private static readonly JsonSerializerOptions _JsonOptions = new JsonSerializerOptions
        {
            IncludeFields = true,
            PropertyNameCaseInsensitive = true,
            NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
            Converters = { new JsonStringEnumConverter() },
        };
        private static readonly List<GameObject> _DontDestroyObjs = new List<GameObject>();
        private static readonly HashSet<GameObject> _SavedObjs = new HashSet<GameObject>();
        private static readonly Dictionary<string, GameObject> _CachedScenes = new Dictionary<string, GameObject>();

        public static Object LoadRes(string path)
        {
            return LoadRes(path, null);
        }

        /// <summary>Null when the file is missing or its content is not of the type asked for.</summary>
        public static Object LoadRes(string path, Type type)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            string file = Path.Combine(AppContext.BaseDirectory, path);
            if (!File.Exists(file))
            {
                return null;
            }
            Object res;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".asset")
            {
                res = LoadScriptableObject(File.ReadAllText(file), type);
            }
            else if (ext == ".json" || ext == ".txt" || ext == ".bytes")
            {
                res = new TextAsset(File.ReadAllText(file));
            }
            else
            {
                return null;
            }
            if (res == null || type != null && !type.IsInstanceOfType(res))
            {
                return null;
            }
            res.name = Path.GetFileNameWithoutExtension(file);
            return res;
        }

        private static ScriptableObject LoadScriptableObject(string json, Type type)
        {
            using (var doc = JsonDocument.Parse(json))
            {
                var root = doc.RootElement;
                JsonElement cls;
                if (root.TryGetProperty("class", out cls))
                {
                    type = FindType(cls.GetString()) ?? type;
                }
                if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type))
                {
                    return null;
                }
                var obj = ScriptableObject.CreateInstance(type);
                foreach (var prop in root.EnumerateObject())
                {
                    var fi = type.GetField(prop.Name, BindingFlags.Instance | BindingFlags.Public);
                    if (fi != null && !fi.IsInitOnly)
                    {
                        fi.SetValue(obj, prop.Value.Deserialize(fi.FieldType, _JsonOptions));
                    }
                }
                return obj;
            }
        }

        /// <summary>The public type of that full name, else the ScriptableObject type of that short name.</summary>
        private static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            var t = DynamicHelper.FindType(name);
            if (t != null)
            {
                return t;
            }
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.IsDynamic)
                {
                    continue;
                }
                foreach (var et in asm.GetExportedTypes())
                {
                    if (et.Name == name && typeof(ScriptableObject).IsAssignableFrom(et))
                    {
                        return et;
                    }
                }
            }
            return null;
        }

        public static void LoadSceneImmediate(string sceneName)
        {
            LoadSceneImmediate(sceneName, false, false);
        }
        public static void LoadSceneImmediate(string sceneName, bool isLoadingShow)
        {
            LoadSceneImmediate(sceneName, isLoadingShow, false);
        }
        /// <summary>
        /// Switches to the scene now. With cacheOldScene the old scene's objects are packed and kept
        /// inactive, and come back when that scene is loaded again. There is no loading screen to
        /// show in an immediate load, so isLoadingShow changes nothing.
        /// </summary>
        public static void LoadSceneImmediate(string sceneName, bool isLoadingShow, bool cacheOldScene)
        {
            if (cacheOldScene)
            {
                GameObject old;
                if (_CachedScenes.TryGetValue(Application.loadedLevelName, out old))
                {
                    Object.Destroy(old);
                }
                var pack = PackSceneObj();
                DontDestroyOnLoad(pack);
                pack.SetActive(false);
                _CachedScenes[Application.loadedLevelName] = pack;
            }
            SwitchScene(sceneName);
        }

        public static LoadResAsyncRequest LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, false);
        }
        /// <summary>
        /// The scene switches on the next frame's Update; the request is done from then on. No
        /// loading screen is made, so isLoadingShow changes nothing.
        /// </summary>
        public static LoadResAsyncRequest LoadSceneAsync(string sceneName, bool isLoadingShow)
        {
            var go = new GameObject("LoadSceneAsync " + sceneName);
            Object.DontDestroyOnLoad(go);
            var loader = go.AddComponent<AsyncSceneLoader>();
            loader.SceneName = sceneName;
            loader.Request = new LoadResAsyncRequest();
            return loader.Request;
        }

        private class AsyncSceneLoader : MonoBehaviour
        {
            public string SceneName;
            public LoadResAsyncRequest Request;

            private void Update()
            {
                SwitchScene(SceneName);
                Request.IsDone = true;
                Object.Destroy(gameObject);
            }
        }

        /// <summary>
        /// Destroys the scene's root objects (those not kept by DontDestroyOnLoad), names the new
        /// scene, and brings back the objects cached when the new scene was left.
        /// </summary>
        private static void SwitchScene(string sceneName)
        {
            foreach (var go in SceneManager.GetActiveScene().GetRootGameObjects())
            {
                Object.Destroy(go);
            }
            Application.loadedLevelName = sceneName;
            GameObject pack;
            if (sceneName == null || !_CachedScenes.TryGetValue(sceneName, out pack))
            {
                return;
            }
            _CachedScenes.Remove(sceneName);
            _DontDestroyObjs.Remove(pack);
            if (pack == null)
            {
                return;
            }
            for (int i = pack.transform.childCount - 1; i >= 0; --i)
            {
                pack.transform.GetChild(i).SetParent(null, true);
            }
            Object.Destroy(pack);
        }

        /// <summary>Keeps the object (its root object) across scene loads; DestroyAll still removes it.</summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            Object.DontDestroyOnLoad(obj);
            var go = RootOf(obj);
            if (go != null && !_DontDestroyObjs.Contains(go))
            {
                _DontDestroyObjs.Add(go);
            }
        }

        /// <summary>Marks every root object there is now as saved: DestroyAll leaves saved objects alone.</summary>
        public static void SaveCurObjects()
        {
            _SavedObjs.Clear();
            foreach (var go in CurObjects())
            {
                _SavedObjs.Add(go);
            }
        }

        /// <summary>Lets DestroyAll remove this object even if SaveCurObjects saved it; true if it was saved.</summary>
        public static bool CanDestroyAll(Object obj)
        {
            var go = RootOf(obj);
            return go != null && _SavedObjs.Remove(go);
        }

        /// <summary>Destroys every root object of the scene and every kept one, except the saved objects.</summary>
        public static void DestroyAll()
        {
            foreach (var go in CurObjects())
            {
                if (!_SavedObjs.Contains(go))
                {
                    Object.Destroy(go);
                }
            }
            _DontDestroyObjs.RemoveAll(go => !_SavedObjs.Contains(go));
            _CachedScenes.Clear();
        }

        /// <summary>Moves every root object of the current scene under one new root object and returns it.</summary>
        public static GameObject PackSceneObj()
        {
            return Pack(SceneManager.GetActiveScene().GetRootGameObjects());
        }

        /// <summary>
        /// Packs the given scene objects under one root object (all the scene's roots when none are
        /// given); the scene's other root objects are the dialogs shown over it.
        /// </summary>
        public static PackedSceneObjs PackSceneAndDialogs(GameObject[] sceneObjs)
        {
            var roots = SceneManager.GetActiveScene().GetRootGameObjects();
            var packed = new PackedSceneObjs { dialogObjs = new List<GameObject>() };
            if (sceneObjs == null || sceneObjs.Length == 0)
            {
                packed.sceneObj = Pack(roots);
                return packed;
            }
            foreach (var go in roots)
            {
                if (Array.IndexOf(sceneObjs, go) < 0)
                {
                    packed.dialogObjs.Add(go);
                }
            }
            packed.sceneObj = Pack(sceneObjs);
            return packed;
        }

        private static GameObject Pack(GameObject[] objs)
        {
            var pack = new GameObject(Application.loadedLevelName + "(Packed)");
            foreach (var go in objs)
            {
                if (go != null && go != pack)
                {
                    go.transform.SetParent(pack.transform, true);
                }
            }
            return pack;
        }

        /// <summary>The camera that renders only the UI layer, or null.</summary>
        public static Camera FindUICamera()
        {
            int uiMask = 1 << LayerMask.NameToLayer("UI");
            foreach (var cam in Camera.allCameras)
            {
                if (cam.cullingMask == uiMask)
                {
                    return cam;
                }
            }
            return null;
        }

        /// <summary>
        /// The UI camera and an event system, made (and kept across scene loads) when there are none.
        /// </summary>
        public static Camera CreateCameraAndEventSystem()
        {
            var cam = FindUICamera();
            if (cam == null)
            {
                var camObj = new GameObject("UICamera");
                cam = camObj.AddComponent<Camera>();
                cam.clearFlags = CameraClearFlags.Depth;
                cam.cullingMask = 1 << LayerMask.NameToLayer("UI");
                cam.depth = 10;
                DontDestroyOnLoad(camObj);
            }
            if (UnityEngine.EventSystems.EventSystem.current == null)
            {
                var esObj = new GameObject("EventSystem");
                esObj.AddComponent<UnityEngine.EventSystems.EventSystem>();
                DontDestroyOnLoad(esObj);
            }
            return cam;
        }

        /// <summary>
        /// The distribute flags the build is made with: the lines of Assets/Resources/DistributeFlags.txt
        /// (none when there is no such file).
        /// </summary>
        public static string[] GetDistributeFlags()
        {
            var asset = LoadRes("Assets/Resources/DistributeFlags.txt") as TextAsset;
            if (asset == null)
            {
                return new string[0];
            }
            return asset.text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }

        private static GameObject RootOf(Object obj)
        {
            var go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
            return go == null ? null : go.transform.root.gameObject;
        }

        /// <summary>The root objects of the current scene and the kept ones.</summary>
        private static List<GameObject> CurObjects()
        {
            _DontDestroyObjs.RemoveAll(go => go == null);
            var list = new List<GameObject>(SceneManager.GetActiveScene().GetRootGameObjects());
            foreach (var go in _DontDestroyObjs)
            {
                if (!list.Contains(go))
                {
                    list.Add(go);
                }
            }
            return list;
        }
    }
}
