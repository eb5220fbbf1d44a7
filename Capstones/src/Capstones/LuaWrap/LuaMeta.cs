using System;
using System.Collections.Generic;
using System.Reflection;
using Capstones.Dynamic;
using Capstones.LuaLib;

namespace Capstones.LuaWrap
{
    /// <summary>
    /// The metatables of object userdata, type tables and namespace tables, and the dispatch they
    /// run. Index walks the runtime type and then its base types: at each level the precompiled
    /// Holder entry, then the precompiled Methods entry; after that the reflective path. A client
    /// hub (LuaHub) registered for the type answers before all of them. Every function Lua calls
    /// here runs through Guard, which catches and logs, so nothing is thrown into the native code.
    /// </summary>
    internal static class LuaMeta
    {
        internal static readonly KeyValuePair<string, LuaCoreLib.CFunction>[] ObjFuncs =
        {
            Fn("__index", ObjIndex), Fn("__newindex", ObjNewIndex), Fn("__call", ObjCall),
            Fn("__gc", ObjGc), Fn("__tostring", ObjToString),
        };
        internal static readonly KeyValuePair<string, LuaCoreLib.CFunction>[] TypeFuncs =
        {
            Fn("__index", TypeIndex), Fn("__newindex", TypeNewIndex), Fn("__call", TypeCall), Fn("__tostring", TypeToString),
        };
        internal static readonly KeyValuePair<string, LuaCoreLib.CFunction>[] NsFuncs = { Fn("__index", NsIndex) };
        private static readonly LuaCoreLib.CFunction _Thunk = Guard(CallableThunk);

        private static KeyValuePair<string, LuaCoreLib.CFunction> Fn(string name, LuaCoreLib.CFunction f)
        {
            return new KeyValuePair<string, LuaCoreLib.CFunction>(name, Guard(f));
        }

        /// <summary>
        /// f, logging what it throws (and then giving no results) instead of throwing it.
        /// </summary>
        private static LuaCoreLib.CFunction Guard(LuaCoreLib.CFunction f)
        {
            return l =>
            {
                try
                {
                    return f(l);
                }
                catch (Exception e)
                {
                    LuaStateHelper.LogError(l, e);
                    return 0;
                }
            };
        }

        internal static int NewMeta(IntPtr l, KeyValuePair<string, LuaCoreLib.CFunction>[] funcs)
        {
            LuaCoreLib.newtable(l);
            foreach (var kv in funcs)
            {
                LuaCoreLib.pushcfunction(l, kv.Value);
                LuaCoreLib.setfield(l, -2, kv.Key);
            }
            return LuaCoreLib.luaL_ref(l, LuaCoreLib.LUA_REGISTRYINDEX);
        }

        #region Objects
        private static int ObjIndex(IntPtr l)
        {
            object raw = LuaTransHelper.GetObject(l, 1);
            string key = LuaTransHelper.GetLua(l, 2) as string;
            if (raw == null || key == null) { LuaCoreLib.pushnil(l); return 1; }
            return Index(l, Unwrap(raw).GetType(), raw, key);
        }

        private static int ObjNewIndex(IntPtr l)
        {
            object raw = LuaTransHelper.GetObject(l, 1);
            string key = LuaTransHelper.GetLua(l, 2) as string;
            if (raw != null && key != null) { NewIndex(l, Unwrap(raw).GetType(), raw, key); }
            return 0;
        }

        /// <summary>
        /// A C# delegate is callable from Lua (its arguments from slot 2).
        /// </summary>
        private static int ObjCall(IntPtr l)
        {
            object raw = LuaTransHelper.GetObject(l, 1);
            if (raw is Delegate) { return Invoke(l, ClrTypeCore.Get(raw.GetType()).GetMethodCore("Invoke"), raw); }
            LuaStateHelper.LogError(l, "cannot call " + raw);
            return 0;
        }

        private static int ObjGc(IntPtr l)
        {
            LuaTransHelper.ReleaseObject(l, 1);
            return 0;
        }

        private static int ObjToString(IntPtr l)
        {
            LuaCoreLib.pushstring(l, Convert.ToString(LuaTransHelper.GetObject(l, 1)));
            return 1;
        }

        private static object Unwrap(object raw)
        {
            var c = raw as ValueTypeContainer;
            return c == null ? raw : c.Value;
        }
        #endregion

        #region Types
        private static int TypeIndex(IntPtr l)
        {
            Type t = LuaTransHelper.GetTableType(l, 1);
            string key = LuaTransHelper.GetLua(l, 2) as string;
            if (t == null || key == null) { LuaCoreLib.pushnil(l); return 1; }
            return Index(l, t, null, key);
        }

        private static int TypeNewIndex(IntPtr l)
        {
            Type t = LuaTransHelper.GetTableType(l, 1);
            string key = LuaTransHelper.GetLua(l, 2) as string;
            if (t != null && key != null) { NewIndex(l, t, null, key); }
            return 0;
        }

        /// <summary>
        /// Calling a type table constructs: the precompiled "" entry of that exact type, else the
        /// reflective constructors. Slot 1 is the type table, the arguments follow.
        /// </summary>
        private static int TypeCall(IntPtr l)
        {
            Type t = LuaTransHelper.GetTableType(l, 1);
            return Invoke(l, ClrTypeCore.Get(t), null);
        }

        private static int TypeToString(IntPtr l)
        {
            LuaCoreLib.pushstring(l, Convert.ToString(LuaTransHelper.GetTableType(l, 1)));
            return 1;
        }
        #endregion

        #region Dispatch
        /// <summary>
        /// Pushes the value of key (exactly one value). raw is null for statics; slot 1 is the
        /// object userdata or the type table.
        /// </summary>
        private static int Index(IntPtr l, Type type, object raw, string key)
        {
            int top = LuaCoreLib.gettop(l);
            if (LuaHub.Index(l, type, raw, key)) { return 1; }
            for (var t = type; t != null; t = t.BaseType)
            {
                ILuaPropertyPrecompiled h;
                if (LuaPrecompiledPropertyHolder.Holder.TryGetValue(t, out h) && h.Get(l, raw, key))
                {
                    // A getter that failed has logged and pushed nothing.
                    if (LuaCoreLib.gettop(l) == top) { LuaCoreLib.pushnil(l); }
                    LuaCoreLib.settop(l, top + 1);
                    return 1;
                }
                Dictionary<string, ILuaMethodPrecompiledCore> m;
                if (LuaPrecompiledPropertyHolder.Methods.TryGetValue(t, out m) && m.ContainsKey(key))
                {
                    PushCallable(l, ClrTypeCore.Get(type).GetMethodCore(key));
                    return 1;
                }
            }
            object v = ClrTypeCore.Get(type).GetFieldFor(raw, key);
            if (v is ICallableCore) { PushCallable(l, (ICallableCore)v); }
            else if (v != null) { LuaTransHelper.PushLua(l, v); }
            else if (raw == null && type.GetNestedType(key) != null) { LuaTransHelper.PushLua(l, type.GetNestedType(key)); }
            else { LuaCoreLib.pushnil(l); }
            return 1;
        }

        /// <summary>
        /// Sets key from the value in slot 3.
        /// </summary>
        private static void NewIndex(IntPtr l, Type type, object raw, string key)
        {
            if (LuaHub.NewIndex(l, type, raw, key)) { return; }
            for (var t = type; t != null; t = t.BaseType)
            {
                ILuaPropertyPrecompiled h;
                if (LuaPrecompiledPropertyHolder.Holder.TryGetValue(t, out h) && h.Set(l, raw, key, 3)) { return; }
            }
            if (!ClrTypeCore.Get(type).SetFieldFor(raw, key, LuaTransHelper.GetLua(l, 3)))
            {
                LuaStateHelper.LogError(l, type.Name + ": cannot set '" + key + "'.");
            }
        }

        // Registered callable cores, so a closure names its core by a number.
        private static readonly List<ICallableCore> _Cores = new List<ICallableCore>();
        private static readonly Dictionary<ICallableCore, int> _CoreIds = new Dictionary<ICallableCore, int>();

        /// <summary>
        /// Pushes a closure that runs core on the value in slot 1 (object or type table).
        /// </summary>
        internal static void PushCallable(IntPtr l, ICallableCore core)
        {
            int id;
            if (!_CoreIds.TryGetValue(core, out id))
            {
                id = _Cores.Count;
                _Cores.Add(core);
                _CoreIds[core] = id;
            }
            LuaCoreLib.pushvalue(l, 1);
            LuaCoreLib.pushinteger(l, id);
            LuaCoreLib.pushcclosure(l, _Thunk, 2);
        }

        /// <summary>
        /// Both obj:M(a) and obj.M(a) reach the core with the object (or type table) in slot 1 and
        /// a in slot 2: a repeated self is kept as slot 1, a missing one is put there.
        /// </summary>
        private static int CallableThunk(IntPtr l)
        {
            int self = LuaCoreLib.lua_upvalueindex(1);
            var core = _Cores[(int)LuaCoreLib.tonumber(l, LuaCoreLib.lua_upvalueindex(2))];
            bool isStatic = LuaCoreLib.type(l, self) == LuaCoreLib.LUA_TTABLE;
            object target = isStatic ? null : LuaTransHelper.GetObject(l, self);
            if (isStatic || LuaCoreLib.gettop(l) == 0 || LuaCoreLib.rawequal(l, 1, self) == 0)
            {
                LuaCoreLib.pushvalue(l, self);
                LuaCoreLib.insert(l, 1);
            }
            return Invoke(l, core, target);
        }

        /// <summary>
        /// Runs core with slot 1 the callee and the arguments from slot 2: its precompiled core
        /// when it has one that handles the call, else its reflective Call. Returns the count of
        /// results pushed.
        /// </summary>
        internal static int Invoke(IntPtr l, ICallableCore core, object target)
        {
            int top = LuaCoreLib.gettop(l);
            var pre = core.Precompiled;
            // A precompiled method gets a value type's value as target (Get and Set get the container).
            if (pre != null && pre.Call(l, DynamicHelper.UnwrapDynamic(target))) { return LuaCoreLib.gettop(l) - top; }
            var args = new object[top - 1];
            for (int i = 0; i < args.Length; ++i)
            {
                args[i] = LuaTransHelper.GetLua(l, i + 2);
            }
            var rs = core.Call(target, args);
            LuaCoreLib.checkstack(l, rs.Length + 1);
            foreach (var r in rs)
            {
                LuaTransHelper.PushLua(l, r);
            }
            return rs.Length;
        }
        #endregion

        #region Namespaces (clr)
        private static readonly Dictionary<IntPtr, string> _NsNames = new Dictionary<IntPtr, string>();
        private static readonly Dictionary<string, int> _NsRefs = new Dictionary<string, int>();
        private static HashSet<string> _Namespaces;
        private static int _NsAsmCount;
        private static readonly HashSet<string> _RefsLoaded = new HashSet<string>();

        internal static void PushNamespace(IntPtr l, string name)
        {
            LuaTransHelper.PushCachedTable(l, name, _NsRefs, _NsNames, LuaTransHelper.NsMetaRef);
        }

        /// <summary>
        /// clr.A.B: a type named A.B in any loaded assembly, else the namespace A.B; the answer is
        /// stored in the namespace table, so it is looked up once.
        /// </summary>
        private static int NsIndex(IntPtr l)
        {
            string ns;
            string key = LuaTransHelper.GetLua(l, 2) as string;
            if (key == null || !_NsNames.TryGetValue(LuaCoreLib.topointer(l, 1), out ns)) { return 0; }
            string full = ns.Length == 0 ? key : ns + "." + key;
            for (int pass = 0; pass < 2; ++pass)
            {
                Type t = DynamicHelper.FindType(full);
                if (t != null) { LuaTransHelper.PushType(l, t); }
                else if (IsNamespace(full)) { PushNamespace(l, full); }
                else if (pass == 0 && LoadReferenced()) { continue; }
                else { return 0; }
                break;
            }
            LuaCoreLib.pushvalue(l, 2);
            LuaCoreLib.pushvalue(l, -2);
            LuaCoreLib.rawset(l, 1);
            return 1;
        }

        private static bool IsNamespace(string full)
        {
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            if (_Namespaces == null || _NsAsmCount != asms.Length)
            {
                _NsAsmCount = asms.Length;
                _Namespaces = new HashSet<string>();
                foreach (var asm in asms)
                {
                    Type[] types;
                    try { types = asm.GetExportedTypes(); }
                    catch (Exception) { continue; }
                    foreach (var t in types)
                    {
                        for (string n = t.Namespace; !string.IsNullOrEmpty(n) && _Namespaces.Add(n); )
                        {
                            int dot = n.LastIndexOf('.');
                            n = dot < 0 ? null : n.Substring(0, dot);
                        }
                    }
                }
            }
            return _Namespaces.Contains(full);
        }

        /// <summary>
        /// Loads the not yet loaded assemblies that loaded ones reference (the game's assemblies
        /// load lazily); true when any was loaded.
        /// </summary>
        private static bool LoadReferenced()
        {
            int before = AppDomain.CurrentDomain.GetAssemblies().Length;
            for (bool progress = true; progress; )
            {
                progress = false;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.IsDynamic || !_RefsLoaded.Add(asm.FullName)) { continue; }
                    progress = true;
                    foreach (var an in asm.GetReferencedAssemblies())
                    {
                        if (an.Name.StartsWith("System") || an.Name.StartsWith("Microsoft") || an.Name == "netstandard" || an.Name == "mscorlib") { continue; }
                        try { Assembly.Load(an); }
                        catch (Exception) { }
                    }
                }
            }
            return AppDomain.CurrentDomain.GetAssemblies().Length != before;
        }
        #endregion
    }
}
