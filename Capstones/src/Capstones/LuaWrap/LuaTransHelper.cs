using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Capstones.Dynamic;
using Capstones.LuaLib;

namespace Capstones.LuaWrap
{
    /// <summary>
    /// Moves values between C# and Lua. nil, booleans, numbers and strings are Lua's own; a Lua
    /// function or table comes back as a BaseDynamic (a type table as its System.Type); a value
    /// type with a precompiled wrapper goes out in a fresh ValueTypeContainer; everything else is a
    /// userdata holding an id into the object table, and one object (or one enum value) always
    /// gives the same userdata while Lua keeps it.
    /// </summary>
    public static class LuaTransHelper
    {
        // Object table: id -> object; id 0 is never used. Ids come back through __gc.
        private static readonly List<object> _Objs = new List<object>() { null };
        private static readonly Stack<int> _FreeIds = new Stack<int>();
        private static readonly Dictionary<object, int> _ObjIds = new Dictionary<object, int>(new IdentityOrEnumComparer());
        // Registry refs: the object metatable, the weak id -> userdata cache, type/namespace metatables.
        internal static int ObjMetaRef, CacheRef, TypeMetaRef, NsMetaRef;
        private static readonly Dictionary<Type, int> _TypeTableRefs = new Dictionary<Type, int>();
        private static readonly Dictionary<IntPtr, Type> _TableTypes = new Dictionary<IntPtr, Type>();

        private class IdentityOrEnumComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return a is Enum ? a.Equals(b) : ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o); }
        }

        internal static void Init(IntPtr l)
        {
            // The precompiled tables fill themselves in the holder's class initialiser.
            RuntimeHelpers.RunClassConstructor(typeof(LuaPrecompiledPropertyHolder).TypeHandle);
            ObjMetaRef = LuaMeta.NewMeta(l, LuaMeta.ObjFuncs);
            TypeMetaRef = LuaMeta.NewMeta(l, LuaMeta.TypeFuncs);
            NsMetaRef = LuaMeta.NewMeta(l, LuaMeta.NsFuncs);
            LuaCoreLib.newtable(l);
            LuaCoreLib.newtable(l);
            LuaCoreLib.pushstring(l, "v");
            LuaCoreLib.setfield(l, -2, "__mode");
            LuaCoreLib.setmetatable(l, -2);
            CacheRef = LuaCoreLib.luaL_ref(l, LuaCoreLib.LUA_REGISTRYINDEX);
            LuaMeta.PushNamespace(l, "");
            LuaCoreLib.setglobal(l, "clr");
        }

        public static void PushLua(IntPtr l, object o)
        {
            if (o == null) { LuaCoreLib.pushnil(l); return; }
            if (o is bool) { LuaCoreLib.pushboolean(l, (bool)o); return; }
            if (o is string) { LuaCoreLib.pushstring(l, (string)o); return; }
            if (o is BaseDynamic) { ((BaseDynamic)o).PushToLua(l); return; }
            if (o is Type) { PushType(l, (Type)o); return; }
            if (o is Enum) { PushObject(l, o); return; }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                    LuaCoreLib.pushinteger(l, Convert.ToInt64(o));
                    return;
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    LuaCoreLib.pushnumber(l, Convert.ToDouble(o));
                    return;
            }
            ILuaValueTypePrecompiled vt;
            if (o.GetType().IsValueType && LuaPrecompiledPropertyHolder.ValueTypes.TryGetValue(o.GetType(), out vt))
            {
                var c = vt.CreateContainer();
                c.Value = o;
                o = c;
            }
            PushObject(l, o);
        }

        public static object GetLua(IntPtr l, int index)
        {
            switch (LuaCoreLib.type(l, index))
            {
                case LuaCoreLib.LUA_TBOOLEAN:
                    return LuaCoreLib.toboolean(l, index);
                case LuaCoreLib.LUA_TNUMBER:
                    return LuaCoreLib.tonumber(l, index);
                case LuaCoreLib.LUA_TSTRING:
                    return Encoding.UTF8.GetString(LuaCoreLib.tolstring(l, index));
                case LuaCoreLib.LUA_TTABLE:
                    Type t;
                    if (_TableTypes.TryGetValue(LuaCoreLib.topointer(l, index), out t)) { return t; }
                    return new BaseDynamic(l, index);
                case LuaCoreLib.LUA_TFUNCTION:
                    return new BaseDynamic(l, index);
                case LuaCoreLib.LUA_TUSERDATA:
                    return GetObject(l, index);
                case LuaCoreLib.LUA_TLIGHTUSERDATA:
                    return LuaCoreLib.touserdata(l, index);
            }
            return null;
        }

        public static bool IsNumber(IntPtr l, int index)
        {
            return LuaCoreLib.type(l, index) == LuaCoreLib.LUA_TNUMBER;
        }

        /// <summary>
        /// The object behind one of our userdata (a container stays a container); null for any
        /// other value.
        /// </summary>
        internal static object GetObject(IntPtr l, int index)
        {
            if (LuaCoreLib.type(l, index) != LuaCoreLib.LUA_TUSERDATA || LuaCoreLib.getmetatable(l, index) == 0) { return null; }
            LuaCoreLib.rawgeti(l, LuaCoreLib.LUA_REGISTRYINDEX, ObjMetaRef);
            bool ours = LuaCoreLib.rawequal(l, -1, -2) != 0;
            LuaCoreLib.pop(l, 2);
            return ours ? _Objs[Marshal.ReadInt32(LuaCoreLib.touserdata(l, index))] : null;
        }

        internal static Type GetTableType(IntPtr l, int index)
        {
            Type t;
            _TableTypes.TryGetValue(LuaCoreLib.topointer(l, index), out t);
            return t;
        }

        private static void PushObject(IntPtr l, object o)
        {
            int id;
            if (_ObjIds.TryGetValue(o, out id))
            {
                LuaCoreLib.rawgeti(l, LuaCoreLib.LUA_REGISTRYINDEX, CacheRef);
                if (LuaCoreLib.rawgeti(l, -1, id) == LuaCoreLib.LUA_TUSERDATA)
                {
                    LuaCoreLib.remove(l, -2);
                    return;
                }
                // Collected by Lua, its __gc not run yet: that id is freed later, o gets a new one.
                LuaCoreLib.pop(l, 2);
            }
            if (_FreeIds.Count > 0)
            {
                id = _FreeIds.Pop();
                _Objs[id] = o;
            }
            else
            {
                id = _Objs.Count;
                _Objs.Add(o);
            }
            _ObjIds[o] = id;
            Marshal.WriteInt32(LuaCoreLib.newuserdatauv(l, (UIntPtr)4, 0), id);
            LuaCoreLib.rawgeti(l, LuaCoreLib.LUA_REGISTRYINDEX, ObjMetaRef);
            LuaCoreLib.setmetatable(l, -2);
            LuaCoreLib.rawgeti(l, LuaCoreLib.LUA_REGISTRYINDEX, CacheRef);
            LuaCoreLib.pushvalue(l, -2);
            LuaCoreLib.rawseti(l, -2, id);
            LuaCoreLib.pop(l, 1);
        }

        /// <summary>
        /// __gc of an object userdata: its id goes back to the free list.
        /// </summary>
        internal static void ReleaseObject(IntPtr l, int index)
        {
            int id = Marshal.ReadInt32(LuaCoreLib.touserdata(l, index));
            object o = _Objs[id];
            _Objs[id] = null;
            _FreeIds.Push(id);
            int cur;
            if (o != null && _ObjIds.TryGetValue(o, out cur) && cur == id) { _ObjIds.Remove(o); }
        }

        /// <summary>
        /// The one table standing for a type in Lua (what clr.Namespace.Type gives).
        /// </summary>
        internal static void PushType(IntPtr l, Type t)
        {
            PushCachedTable(l, t, _TypeTableRefs, _TableTypes, TypeMetaRef);
        }

        /// <summary>
        /// The one table kept in the registry for key, made on first use with the metatable metaRef;
        /// keysByTable gives the key back from the table.
        /// </summary>
        internal static void PushCachedTable<T>(IntPtr l, T key, Dictionary<T, int> refs, Dictionary<IntPtr, T> keysByTable, int metaRef)
        {
            int r;
            if (refs.TryGetValue(key, out r))
            {
                LuaCoreLib.rawgeti(l, LuaCoreLib.LUA_REGISTRYINDEX, r);
                return;
            }
            LuaCoreLib.newtable(l);
            LuaCoreLib.rawgeti(l, LuaCoreLib.LUA_REGISTRYINDEX, metaRef);
            LuaCoreLib.setmetatable(l, -2);
            keysByTable[LuaCoreLib.topointer(l, -1)] = key;
            LuaCoreLib.pushvalue(l, -1);
            refs[key] = LuaCoreLib.luaL_ref(l, LuaCoreLib.LUA_REGISTRYINDEX);
        }

        internal static string ErrorText(IntPtr l, int index)
        {
            int t = LuaCoreLib.type(l, index);
            var b = t == LuaCoreLib.LUA_TSTRING || t == LuaCoreLib.LUA_TNUMBER ? LuaCoreLib.tolstring(l, index) : null;
            return b == null ? "(error object is not a string)" : Encoding.UTF8.GetString(b);
        }
    }

    public static class LuaUserDataHelper
    {
        public static object GetUserData(IntPtr l, int index)
        {
            return LuaTransHelper.GetLua(l, index);
        }
    }

    public static class LuaStateHelper
    {
        /// <summary>
        /// Logs through the engine's Debug.LogError, prefixed by the Lua chunk and line running now.
        /// </summary>
        public static void LogError(IntPtr l, string msg)
        {
            string where = "";
            if (l != IntPtr.Zero)
            {
                LuaCoreLib.luaL_where(l, 1);
                where = LuaTransHelper.GetLua(l, -1) as string;
                LuaCoreLib.pop(l, 1);
            }
            UnityEngine.Debug.LogError(where + msg);
        }

        public static void LogError(IntPtr l, Exception e)
        {
            LogError(l, e.ToString());
        }
    }
}
