using System;
using System.Collections.Generic;
using System.Reflection;
using Capstones.Dynamic;
using Capstones.LuaWrap;

namespace Capstones.LuaLib
{
    /// <summary>
    /// One member's entry in a type hub: the reflective call, and the generated CFunction that
    /// replaces it when set.
    /// </summary>
    public class LuaMetaCallWithPrecompiled
    {
        public ICallableCore _Method;
        public LuaCoreLib.CFunction _Precompiled;
    }

    /// <summary>
    /// Type hubs: per client type, tables of its public members that generated code can fill with
    /// precompiled CFunctions. The dispatch asks the hub registered for an object's type (or the
    /// nearest base type) first: a precompiled method or static method is given to Lua as the
    /// CFunction itself (self in slot 1 for instance methods; statics take their parameters from
    /// slot 1); a precompiled getter is called with self in slot 1 and gives one value; a setter
    /// with self in slot 1 and the value in slot 2. An entry without a CFunction runs its _Method.
    /// </summary>
    public static class LuaHub
    {
        public abstract class TypeHubBase
        {
            protected internal readonly Type _Type;
            protected internal readonly Dictionary<string, LuaMetaCallWithPrecompiled> _InstanceMethods = new Dictionary<string, LuaMetaCallWithPrecompiled>();
            protected internal readonly Dictionary<string, LuaMetaCallWithPrecompiled> _InstanceFieldsIndex = new Dictionary<string, LuaMetaCallWithPrecompiled>();
            protected internal readonly Dictionary<string, LuaMetaCallWithPrecompiled> _InstanceFieldsNewIndex = new Dictionary<string, LuaMetaCallWithPrecompiled>();
            protected internal readonly Dictionary<string, LuaMetaCallWithPrecompiled> _StaticMethods = new Dictionary<string, LuaMetaCallWithPrecompiled>();

            /// <summary>
            /// One entry per public member of type (inherited ones too), each with its reflective
            /// call only.
            /// </summary>
            protected TypeHubBase(Type type)
            {
                _Type = type;
                var core = ClrTypeCore.Get(type);
                foreach (var m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
                {
                    if (!m.IsSpecialName && !m.IsGenericMethodDefinition)
                    {
                        (m.IsStatic ? _StaticMethods : _InstanceMethods)[m.Name] = new LuaMetaCallWithPrecompiled() { _Method = core.GetMethodCore(m.Name) };
                    }
                }
                foreach (var m in core.Members)
                {
                    var f = m as FieldInfo;
                    var p = m as PropertyInfo;
                    if (f != null ? !f.IsStatic : !(p.GetGetMethod() ?? p.GetSetMethod()).IsStatic)
                    {
                        _InstanceFieldsIndex[m.Name] = new LuaMetaCallWithPrecompiled() { _Method = new ClrMemberCore(core, m.Name) };
                        _InstanceFieldsNewIndex[m.Name] = new LuaMetaCallWithPrecompiled() { _Method = new ClrMemberCore(core, m.Name) };
                    }
                }
            }

            public Type BindingType { get { return _Type; } }

            /// <summary>
            /// Puts the precompiled static entries in _StaticMethods (run once the hub is made).
            /// </summary>
            public virtual void RegPrecompiledStatic()
            {
            }
        }

        public class TypeHubPrecompiled_UnityEngine_MonoBehaviour : TypeHubBase
        {
            public TypeHubPrecompiled_UnityEngine_MonoBehaviour(Type type) : base(type) { }
        }

        public class TypeHubPrecompiled_UnityEngine_UI_BaseMeshEffect : TypeHubBase
        {
            public TypeHubPrecompiled_UnityEngine_UI_BaseMeshEffect(Type type) : base(type) { }
        }

        private static readonly Dictionary<Type, TypeHubBase> _Hubs = new Dictionary<Type, TypeHubBase>();

        /// <summary>
        /// Registers hub for type (replacing an earlier one); its RegPrecompiledStatic is the
        /// caller's to run.
        /// </summary>
        public static void RegHub(Type type, TypeHubBase hub)
        {
            _Hubs[type] = hub;
        }

        private static TypeHubBase FindHub(Type type)
        {
            TypeHubBase hub = null;
            for (var t = type; t != null && !_Hubs.TryGetValue(t, out hub); t = t.BaseType) { }
            return hub;
        }

        /// <summary>
        /// Index through the hub of type, if it has key: pushes one value and returns true. raw is
        /// null for statics (slot 1 the type table), else slot 1 is the object.
        /// </summary>
        internal static bool Index(IntPtr l, Type type, object raw, string key)
        {
            var hub = FindHub(type);
            LuaMetaCallWithPrecompiled e;
            if (hub == null) { return false; }
            if (raw == null ? hub._StaticMethods.TryGetValue(key, out e) : hub._InstanceMethods.TryGetValue(key, out e))
            {
                if (e._Precompiled != null) { LuaCoreLib.pushcfunction(l, e._Precompiled); }
                else { LuaMeta.PushCallable(l, e._Method); }
                return true;
            }
            if (raw == null || !hub._InstanceFieldsIndex.TryGetValue(key, out e)) { return false; }
            if (e._Precompiled != null)
            {
                LuaCoreLib.settop(l, 1);
                if (e._Precompiled(l) < 1) { LuaCoreLib.pushnil(l); }
            }
            else
            {
                LuaTransHelper.PushLua(l, e._Method.Call(raw)[0]);
            }
            return true;
        }

        /// <summary>
        /// Newindex (value in slot 3) through the hub of type, if it has key.
        /// </summary>
        internal static bool NewIndex(IntPtr l, Type type, object raw, string key)
        {
            var hub = FindHub(type);
            LuaMetaCallWithPrecompiled e;
            if (hub == null || raw == null || !hub._InstanceFieldsNewIndex.TryGetValue(key, out e)) { return false; }
            if (e._Precompiled != null)
            {
                LuaCoreLib.remove(l, 2);
                e._Precompiled(l);
            }
            else
            {
                e._Method.Call(raw, LuaTransHelper.GetLua(l, 3));
            }
            return true;
        }

        public static void GetLua<T>(IntPtr l, int index, out T val)
        {
            val = LuaTransHelper.GetLua(l, index).UnwrapDynamic<T>();
        }

        // The ref forms keep the value passed in when the argument is missing or of another type.
        public static void GetLua(IntPtr l, int index, ref UnityEngine.Color val) { GetRef(l, index, ref val); }
        public static void GetLua(IntPtr l, int index, ref UnityEngine.Vector2 val) { GetRef(l, index, ref val); }
        public static void GetLua(IntPtr l, int index, ref UnityEngine.Vector3 val) { GetRef(l, index, ref val); }
        public static void GetLua(IntPtr l, int index, ref UnityEngine.Vector4 val) { GetRef(l, index, ref val); }

        private static void GetRef<T>(IntPtr l, int index, ref T val)
        {
            var o = DynamicHelper.UnwrapDynamic(LuaTransHelper.GetLua(l, index));
            if (o is T) { val = (T)o; }
        }

        public static void PushLua(IntPtr l, object o)
        {
            LuaTransHelper.PushLua(l, o);
        }

        public static void LogError(IntPtr l, Exception e)
        {
            LuaStateHelper.LogError(l, e);
        }
    }
}
