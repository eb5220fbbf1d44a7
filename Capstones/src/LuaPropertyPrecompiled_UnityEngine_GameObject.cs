/*
 * Binds UnityEngine.GameObject for Lua with four property keys, a constructor entry and the
 * SetActive and Find methods. It derives from the UnityEngine.Object binding rather than the
 * Component one, so it registers its own transform and gameObject keys and reads them from the
 * GameObject itself. Getters and setters cast raw and move values between Lua and the object.
 * Method handlers read their arguments from stack slot 2 onward, and Call_Ctor branches on
 * LuaCoreLib.gettop to choose which GameObject constructor runs.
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
    // -------- [UnityEngine.GameObject] --------

    private class LuaPropertyPrecompiled_UnityEngine_GameObject : LuaPropertyPrecompiled_UnityEngine_Object
    {
        public LuaPropertyPrecompiled_UnityEngine_GameObject()
        {
            PropertyInfos["active"] = new PropertyInfo { Get = Get_active, Set = Set_active };
            // Unlike active, activeSelf is registered with only a getter.
            PropertyInfos["activeSelf"] = new PropertyInfo { Get = Get_activeSelf };
            PropertyInfos["transform"] = new PropertyInfo { Get = Get_transform };
            PropertyInfos["gameObject"] = new PropertyInfo { Get = Get_gameObject };
            MethodInfos[string.Empty] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Ctor };
            MethodInfos["SetActive"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_SetActive };
            MethodInfos["Find"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Find };
        }

        protected override Type BindingType { get { return typeof(UnityEngine.GameObject); } }

        private static bool Get_active(IntPtr l, object raw, string key)
        {
            UnityEngine.GameObject target = (UnityEngine.GameObject)raw;
            bool value = target.active;
            LuaCoreLib.pushboolean(l, value);
            return true;
        }
        private static bool Set_active(IntPtr l, object raw, string key, int valindex)
        {
            UnityEngine.GameObject target = (UnityEngine.GameObject)raw;
            bool value = LuaCoreLib.toboolean(l, valindex);
            target.active = value;
            return true;
        }
        private static bool Get_activeSelf(IntPtr l, object raw, string key)
        {
            UnityEngine.GameObject target = (UnityEngine.GameObject)raw;
            bool value = target.activeSelf;
            LuaCoreLib.pushboolean(l, value);
            return true;
        }
        private static bool Get_transform(IntPtr l, object raw, string key)
        {
            UnityEngine.GameObject target = (UnityEngine.GameObject)raw;
            UnityEngine.Transform value = target.transform;
            LuaTransHelper.PushLua(l, value);
            return true;
        }
        private static bool Get_gameObject(IntPtr l, object raw, string key)
        {
            UnityEngine.GameObject target = (UnityEngine.GameObject)raw;
            UnityEngine.GameObject value = target.gameObject;
            // A GameObject's gameObject property returns the object itself, so Lua code can ask
            // for .gameObject on both components and GameObjects.
            LuaTransHelper.PushLua(l, value);
            return true;
        }

        private static bool Call_Ctor(IntPtr l, object target)
        {
            // The stack height picks the constructor. Height 3 passes a name and a Type array from
            // slots 2 and 3. Height 2 passes only the name. Any other height, including extra
            // arguments, falls through to the parameterless constructor and creates an object with
            // Unity's default name.
            if (LuaCoreLib.gettop(l) == 3)
            {
                string name = DynamicHelper.UnwrapDynamic<string>(LuaTransHelper.GetLua(l, 2));
                // Slot 3 must unwrap to Type[]. Unity adds each listed Type as a component when it
                // creates the object.
                Type[] components = DynamicHelper.UnwrapDynamic<Type[]>(LuaTransHelper.GetLua(l, 3));
                UnityEngine.GameObject result = new UnityEngine.GameObject(name, components);
                LuaTransHelper.PushLua(l, result);
            }
            else if (LuaCoreLib.gettop(l) == 2)
            {
                string name = DynamicHelper.UnwrapDynamic<string>(LuaTransHelper.GetLua(l, 2));
                UnityEngine.GameObject result = new UnityEngine.GameObject(name);
                LuaTransHelper.PushLua(l, result);
            }
            else
            {
                UnityEngine.GameObject result = new UnityEngine.GameObject();
                LuaTransHelper.PushLua(l, result);
            }
            return true;
        }
        private static bool Call_SetActive(IntPtr l, object target)
        {
            UnityEngine.GameObject obj = (UnityEngine.GameObject)target;
            // There is no height check here: only slot 2 is read, and any further arguments are
            // ignored.
            bool value = LuaCoreLib.toboolean(l, 2);
            obj.SetActive(value);
            return true;
        }
        private static bool Call_Find(IntPtr l, object target)
        {
            // GameObject.Find is static, so target goes unused; slot 2 supplies the name or path
            // to search for.
            string name = DynamicHelper.UnwrapDynamic<string>(LuaTransHelper.GetLua(l, 2));
            // GameObject.Find returns null when no active GameObject matches, and that null is
            // pushed as it is.
            UnityEngine.GameObject result = UnityEngine.GameObject.Find(name);
            LuaTransHelper.PushLua(l, result);
            return true;
        }
    }
}
