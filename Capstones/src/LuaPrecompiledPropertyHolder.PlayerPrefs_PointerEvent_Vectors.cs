/*
 * Exposes UnityEngine.PlayerPrefs, PointerEventData, RaycastResult and Vector2 to Lua through
 * binding classes nested in LuaPrecompiledPropertyHolder. Each binding's constructor fills
 * name-keyed tables of static delegates: MethodInfos for callable functions and PropertyInfos for
 * getters and setters. BindingType reports which Unity type those tables serve. Every delegate
 * reads its inputs off the Lua stack at l, calls the Unity member, pushes any result back onto
 * that stack and returns true. Reference types are cast straight from the raw object, while value
 * types arrive inside a ValueTypeContainer whose _Value field is changed in place, so property
 * writes stick to the container.
 */
using System;

public partial class LuaPrecompiledPropertyHolder {
    private partial class LuaPropertyPrecompiled_UnityEngine_PlayerPrefs : LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase {
        /// <summary>
        /// Registers one call delegate per PlayerPrefs static method, keyed by the method name.
        /// </summary>
        public LuaPropertyPrecompiled_UnityEngine_PlayerPrefs () {
            MethodInfos["DeleteAll"] = new LuaMethodPrecompiledCoreBase{ CallFunc = Call_DeleteAll };
            MethodInfos["DeleteKey"] = new LuaMethodPrecompiledCoreBase{ CallFunc = Call_DeleteKey };
            MethodInfos["GetFloat"] = new LuaMethodPrecompiledCoreBase{ CallFunc = Call_GetFloat };
            MethodInfos["GetInt"] = new LuaMethodPrecompiledCoreBase{ CallFunc = Call_GetInt };
            MethodInfos["GetString"] = new LuaMethodPrecompiledCoreBase{ CallFunc = Call_GetString };
            MethodInfos["HasKey"] = new LuaMethodPrecompiledCoreBase{ CallFunc = Call_HasKey };
            MethodInfos["Save"] = new LuaMethodPrecompiledCoreBase{ CallFunc = Call_Save };
            MethodInfos["SetFloat"] = new LuaMethodPrecompiledCoreBase{ CallFunc = Call_SetFloat };
            MethodInfos["SetInt"] = new LuaMethodPrecompiledCoreBase{ CallFunc = Call_SetInt };
            MethodInfos["SetString"] = new LuaMethodPrecompiledCoreBase{ CallFunc = Call_SetString };
        }
        protected override System.Type BindingType {
            get {
                return typeof(UnityEngine.PlayerPrefs);
            }
        }
        /// <summary>
        /// Ignores both the stack and target and pushes nothing; PlayerPrefs members are static, so
        /// no call function in this class reads target.
        /// </summary>
        private static bool Call_DeleteAll(IntPtr l, object target) {
            UnityEngine.PlayerPrefs.DeleteAll();
            return true;
        }
        private static bool Call_DeleteKey(IntPtr l, object target) {
            // The first Lua argument sits at stack index 2 in every call function here, and the
            // key is unwrapped from it as a string.
            var p1 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
            UnityEngine.PlayerPrefs.DeleteKey(p1);
            return true;
        }
        private static bool Call_GetFloat(IntPtr l, object target) {
            // Picks the overload by stack height. A top of 3 means a key at 2 and a default at 3,
            // so GetFloat("vol", 0.5) calls GetFloat(key, 0.5f). Any other height, including extra
            // trailing arguments, falls to the key-only overload.
            if (Capstones.LuaLib.LuaCoreLib.gettop(l) == (2 + 1)) {
                var p1 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                // The Lua number is narrowed to float before being passed as the default.
                var p2 = (float)Capstones.LuaLib.LuaCoreLib.tonumber(l, 2 + 1);
                var ret = UnityEngine.PlayerPrefs.GetFloat(p1,p2);
                Capstones.LuaLib.LuaCoreLib.pushnumber(l, ret);
            }
            else {
                var p1 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                var ret = UnityEngine.PlayerPrefs.GetFloat(p1);
                Capstones.LuaLib.LuaCoreLib.pushnumber(l, ret);
            }
            return true;
        }
        private static bool Call_GetInt(IntPtr l, object target) {
            // Uses the same stack-height rule as Call_GetFloat: a top of 3 selects the overload
            // with a default, and anything else selects the key-only form.
            if (Capstones.LuaLib.LuaCoreLib.gettop(l) == (2 + 1)) {
                var p1 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                // The (int) cast truncates toward zero, so a Lua default of 2.9 becomes 2 and -2.9
                // becomes -2.
                var p2 = (int)Capstones.LuaLib.LuaCoreLib.tonumber(l, 2 + 1);
                var ret = UnityEngine.PlayerPrefs.GetInt(p1,p2);
                Capstones.LuaLib.LuaCoreLib.pushnumber(l, ret);
            }
            else {
                var p1 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                var ret = UnityEngine.PlayerPrefs.GetInt(p1);
                Capstones.LuaLib.LuaCoreLib.pushnumber(l, ret);
            }
            return true;
        }
        private static bool Call_GetString(IntPtr l, object target) {
            // Uses the same stack-height rule. Unlike the numeric getters, both the default and
            // the result go through LuaTransHelper rather than raw number calls.
            if (Capstones.LuaLib.LuaCoreLib.gettop(l) == (2 + 1)) {
                var p1 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                var p2 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2 + 1));
                var ret = UnityEngine.PlayerPrefs.GetString(p1,p2);
                Capstones.LuaWrap.LuaTransHelper.PushLua(l, ret);
            }
            else {
                var p1 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
                var ret = UnityEngine.PlayerPrefs.GetString(p1);
                Capstones.LuaWrap.LuaTransHelper.PushLua(l, ret);
            }
            return true;
        }
        private static bool Call_HasKey(IntPtr l, object target) {
            var p1 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
            // The result is pushed as a Lua boolean rather than as a number.
            var ret = UnityEngine.PlayerPrefs.HasKey(p1);
            Capstones.LuaLib.LuaCoreLib.pushboolean(l, ret);
            return true;
        }
        private static bool Call_Save(IntPtr l, object target) {
            // Writes values stored by the Set calls to persistent storage right away, instead of
            // leaving them until Unity saves on its own.
            UnityEngine.PlayerPrefs.Save();
            return true;
        }
        private static bool Call_SetFloat(IntPtr l, object target) {
            // Setters read indices 2 and 3 directly, with no stack-height check, unlike the
            // getters above.
            var p1 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
            var p2 = (float)Capstones.LuaLib.LuaCoreLib.tonumber(l, 3);
            UnityEngine.PlayerPrefs.SetFloat(p1, p2);
            return true;
        }
        private static bool Call_SetInt(IntPtr l, object target) {
            var p1 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
            // The same truncation toward zero applies, so SetInt("lives", 3.7) stores 3.
            var p2 = (int)Capstones.LuaLib.LuaCoreLib.tonumber(l, 3);
            UnityEngine.PlayerPrefs.SetInt(p1, p2);
            return true;
        }
        private static bool Call_SetString(IntPtr l, object target) {
            var p1 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 2));
            var p2 = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<string>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, 3));
            UnityEngine.PlayerPrefs.SetString(p1, p2);
            return true;
        }
    }
    /// <summary>
    /// PointerEventData is a reference type, so raw is cast straight to it and every setter here
    /// changes the live event object.
    /// </summary>
    private class LuaPropertyPrecompiled_UnityEngine_EventSystems_PointerEventData : LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase {
        public LuaPropertyPrecompiled_UnityEngine_EventSystems_PointerEventData () {
            PropertyInfos["pointerCurrentRaycast"] = new PropertyInfo { Get = Get_pointerCurrentRaycast, Set = Set_pointerCurrentRaycast };
            PropertyInfos["pointerPress"] = new PropertyInfo { Get = Get_pointerPress, Set = Set_pointerPress };
            PropertyInfos["eligibleForClick"] = new PropertyInfo { Get = Get_eligibleForClick, Set = Set_eligibleForClick };
        }
        protected override System.Type BindingType {
            get {
                return typeof(UnityEngine.EventSystems.PointerEventData);
            }
        }
        /// <summary>
        /// Getters receive the wrapped object as raw and the looked-up name as key; key is unused,
        /// and exactly one value is pushed.
        /// </summary>
        private static bool Get_pointerCurrentRaycast(IntPtr l, object raw, string key) {
            var v = (UnityEngine.EventSystems.PointerEventData)raw;
            var ret = v.pointerCurrentRaycast;
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, ret);
            return true;
        }
        private static bool Set_pointerCurrentRaycast(IntPtr l, object raw, string key, int valindex) {
            var v = (UnityEngine.EventSystems.PointerEventData)raw;
            // RaycastResult is a struct, so the assignment below copies it into the event. Later
            // edits to the Lua-side container do not reach pointerCurrentRaycast until it is set
            // again.
            var val = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.EventSystems.RaycastResult>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, valindex));
            v.pointerCurrentRaycast = val;
            return true;
        }
        private static bool Get_pointerPress(IntPtr l, object raw, string key) {
            var v = (UnityEngine.EventSystems.PointerEventData)raw;
            var ret = v.pointerPress;
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, ret);
            return true;
        }
        private static bool Set_pointerPress(IntPtr l, object raw, string key, int valindex) {
            var v = (UnityEngine.EventSystems.PointerEventData)raw;
            // The GameObject is unwrapped from the Lua value at valindex, the stack slot the
            // caller passes for the new value.
            var val = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.GameObject>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, valindex));
            v.pointerPress = val;
            return true;
        }
        private static bool Get_eligibleForClick(IntPtr l, object raw, string key) {
            var v = (UnityEngine.EventSystems.PointerEventData)raw;
            var ret = v.eligibleForClick;
            Capstones.LuaLib.LuaCoreLib.pushboolean(l, ret);
            return true;
        }
        private static bool Set_eligibleForClick(IntPtr l, object raw, string key, int valindex) {
            var v = (UnityEngine.EventSystems.PointerEventData)raw;
            // The value at valindex is read as a Lua boolean and stored directly on the event.
            var val = Capstones.LuaLib.LuaCoreLib.toboolean(l, valindex);
            v.eligibleForClick = val;
            return true;
        }
    }
    /// <summary>
    /// RaycastResult is a value type, so this binding implements ILuaValueTypePrecompiled. Its
    /// delegates work on a ValueTypeContainer holding the struct, not on a boxed struct.
    /// </summary>
    private class LuaPropertyPrecompiled_UnityEngine_EventSystems_RaycastResult : LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase, Capstones.LuaWrap.ILuaValueTypePrecompiled {
        public LuaPropertyPrecompiled_UnityEngine_EventSystems_RaycastResult () {
            PropertyInfos["gameObject"] = new PropertyInfo { Get = Get_gameObject, Set = Set_gameObject };
        }
        protected override System.Type BindingType {
            get {
                return typeof(UnityEngine.EventSystems.RaycastResult);
            }
        }
        private static bool Get_gameObject(IntPtr l, object raw, string key) {
            // raw is the container, not the struct itself; casting it straight to RaycastResult
            // would fail.
            var v = (Capstones.LuaWrap.ValueTypeContainer<UnityEngine.EventSystems.RaycastResult>)raw;
            var ret = v._Value.gameObject;
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, ret);
            return true;
        }
        private static bool Set_gameObject(IntPtr l, object raw, string key, int valindex) {
            var v = (Capstones.LuaWrap.ValueTypeContainer<UnityEngine.EventSystems.RaycastResult>)raw;
            var val = Capstones.Dynamic.DynamicHelper.UnwrapDynamic<UnityEngine.GameObject>(Capstones.LuaWrap.LuaTransHelper.GetLua(l, valindex));
            // Assigning through the _Value field changes the struct held inside the container.
            // Copying _Value into a local first would change only that copy, and the write would
            // be lost.
            v._Value.gameObject = val;
            return true;
        }
        public Capstones.LuaWrap.ValueTypeContainer CreateContainer() {
            // Returns a fresh container whose _Value starts as default(RaycastResult).
            return new Capstones.LuaWrap.ValueTypeContainer<UnityEngine.EventSystems.RaycastResult>();
        }
    }
    private class LuaPropertyPrecompiled_UnityEngine_Vector2 : LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase, Capstones.LuaWrap.ILuaValueTypePrecompiled {
        /// <summary>
        /// x and y get both a getter and a setter. zero is registered with only a getter, so it is
        /// read-only from Lua. The constructor is registered under the empty key.
        /// </summary>
        public LuaPropertyPrecompiled_UnityEngine_Vector2 () {
            PropertyInfos["x"] = new PropertyInfo { Get = Get_x, Set = Set_x };
            PropertyInfos["y"] = new PropertyInfo { Get = Get_y, Set = Set_y };
            PropertyInfos["zero"] = new PropertyInfo { Get = Get_zero };
            MethodInfos[""] = new LuaMethodPrecompiledCoreBase{ CallFunc = Call_Ctor };
        }
        protected override System.Type BindingType {
            get {
                return typeof(UnityEngine.Vector2);
            }
        }
        private static bool Get_x(IntPtr l, object raw, string key) {
            var v = (Capstones.LuaWrap.ValueTypeContainer<UnityEngine.Vector2>)raw;
            // The float component is pushed as a Lua number.
            var ret = v._Value.x;
            Capstones.LuaLib.LuaCoreLib.pushnumber(l, ret);
            return true;
        }
        private static bool Set_x(IntPtr l, object raw, string key, int valindex) {
            var v = (Capstones.LuaWrap.ValueTypeContainer<UnityEngine.Vector2>)raw;
            // Narrowing the Lua number to float may drop precision, and the write goes through
            // _Value so the container keeps it.
            var val = (float)Capstones.LuaLib.LuaCoreLib.tonumber(l, valindex);
            v._Value.x = val;
            return true;
        }
        private static bool Get_y(IntPtr l, object raw, string key) {
            var v = (Capstones.LuaWrap.ValueTypeContainer<UnityEngine.Vector2>)raw;
            var ret = v._Value.y;
            Capstones.LuaLib.LuaCoreLib.pushnumber(l, ret);
            return true;
        }
        private static bool Set_y(IntPtr l, object raw, string key, int valindex) {
            var v = (Capstones.LuaWrap.ValueTypeContainer<UnityEngine.Vector2>)raw;
            var val = (float)Capstones.LuaLib.LuaCoreLib.tonumber(l, valindex);
            v._Value.y = val;
            return true;
        }
        private static bool Get_zero(IntPtr l, object raw, string key) {
            // raw is ignored, since zero is static. The result is a new Vector2 value pushed
            // through PushLua, not a reference to any container.
            var ret = (UnityEngine.Vector2.zero);
            Capstones.LuaWrap.LuaTransHelper.PushLua(l, ret);
            return true;
        }
        private static bool Call_Ctor(IntPtr l, object target) {
            // With two arguments (top 3) it builds the vector from indices 2 and 3, so a Lua call
            // with 1.5 and 2 pushes (1.5, 2).
            if (Capstones.LuaLib.LuaCoreLib.gettop(l) == (2 + 1)) {
                var p1 = (float)Capstones.LuaLib.LuaCoreLib.tonumber(l, 2);
                var p2 = (float)Capstones.LuaLib.LuaCoreLib.tonumber(l, 3);
                var v = new UnityEngine.Vector2(p1,p2);
                Capstones.LuaWrap.LuaTransHelper.PushLua(l, v);
            }
            else {
                // Any other argument count pushes default(Vector2), which is (0, 0). A lone
                // argument such as 5 is ignored rather than used for x.
                Capstones.LuaWrap.LuaTransHelper.PushLua(l, default(UnityEngine.Vector2));
            }
            return true;
        }
        public Capstones.LuaWrap.ValueTypeContainer CreateContainer() {
            // Gives a fresh container holding default(Vector2), that is (0, 0).
            return new Capstones.LuaWrap.ValueTypeContainer<UnityEngine.Vector2>();
        }
    }
    private partial class LuaPropertyPrecompiled_UnityEngine_Vector3 : LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase, Capstones.LuaWrap.ILuaValueTypePrecompiled {
    }
}
