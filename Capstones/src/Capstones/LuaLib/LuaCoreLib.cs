/*
 * Binds the Lua 5.4 C API through P/Invoke, one extern per native entry point, and rewrites the
 * macros of lua.h as small managed methods that call those externs. Every call works on the stack
 * of the state pointer it is given, so callers must keep indices valid and pushes and pops
 * balanced. Strings cross as byte arrays: tolstring copies the native buffer into a managed array,
 * while pushstring and pushbuffer push with an explicit length. LuaLibEx adds the raw byte-array
 * push on top of these calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Capstones.LuaLib
{
    /// <summary>
    /// The Lua 5.4 C API, called straight into the native lua54 library (shipped by the KeraLua
    /// package). Macros of lua.h (pop, pcall, tonumber...) are written out as small methods.
    /// </summary>
    public static class LuaCoreLib
    {
        /// <summary>
        /// Every import below binds to this one library name, so renaming the native file means
        /// changing only this constant.
        /// </summary>
        private const string LIB = "lua54";

        /// <summary>
        /// A pseudo-index below any real stack index, equal to -1001000; it must agree with the
        /// stack limit the native library was built with.
        /// </summary>
        public const int LUA_REGISTRYINDEX = -1000000 - 1000;
        /// <summary>
        /// Passed as nresults to pcall to keep every result the function returns.
        /// </summary>
        public const int LUA_MULTRET = -1;
        public const int LUA_OK = 0;

        /// <summary>
        /// type returns these codes; as in lua.h, 0 is nil and -1 is an index that is not valid.
        /// </summary>
        public const int LUA_TBOOLEAN = 1;
        public const int LUA_TLIGHTUSERDATA = 2;
        public const int LUA_TNUMBER = 3;
        public const int LUA_TSTRING = 4;
        public const int LUA_TTABLE = 5;
        public const int LUA_TFUNCTION = 6;
        public const int LUA_TUSERDATA = 7;

        /// <summary>
        /// The native side keeps only a function pointer, so a delegate passed to pushcclosure must
        /// stay referenced from managed code for as long as Lua may call it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int CFunction(IntPtr l);

        /// <summary>
        /// Upvalue indices count down from the registry pseudo-index: for example, i = 1 gives
        /// -1001001.
        /// </summary>
        public static int lua_upvalueindex(int i) { return LUA_REGISTRYINDEX - i; }

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr luaL_newstate();
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void luaL_openlibs(IntPtr l);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_gettop")]
        public static extern int gettop(IntPtr l);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_settop")]
        public static extern void settop(IntPtr l, int index);
        /// <summary>
        /// Setting the top to -n-1 drops n values: for example, n = 2 gives settop(-3), which
        /// removes the top two values.
        /// </summary>
        public static void pop(IntPtr l, int n) { settop(l, -n - 1); }
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushvalue")]
        public static extern void pushvalue(IntPtr l, int index);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_rotate")]
        public static extern void rotate(IntPtr l, int index, int n);
        /// <summary>
        /// Rotating the span from index to the top by 1 moves the top value down to index and
        /// shifts the values above it up by one.
        /// </summary>
        public static void insert(IntPtr l, int index) { rotate(l, index, 1); }
        /// <summary>
        /// Rotating by -1 brings the value at index to the top, and the pop then drops it.
        /// </summary>
        public static void remove(IntPtr l, int index) { rotate(l, index, -1); pop(l, 1); }
        /// <summary>
        /// Returns 0 when the stack cannot grow by n more slots.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_checkstack")]
        public static extern int checkstack(IntPtr l, int n);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_type")]
        public static extern int type(IntPtr l, int index);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_rawequal")]
        public static extern int rawequal(IntPtr l, int index1, int index2);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        private static extern double lua_tonumberx(IntPtr l, int index, IntPtr isnum);
        /// <summary>
        /// A null isnum pointer means a value that is not a number reads as 0, the same as a real
        /// 0, so check type first when the difference matters.
        /// </summary>
        public static double tonumber(IntPtr l, int index) { return lua_tonumberx(l, index, IntPtr.Zero); }
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        private static extern int lua_toboolean(IntPtr l, int index);
        /// <summary>
        /// Only nil and false read as false.
        /// </summary>
        public static bool toboolean(IntPtr l, int index) { return lua_toboolean(l, index) != 0; }
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr lua_tolstring(IntPtr l, int index, out UIntPtr len);
        /// <summary>
        /// The bytes of a string (a number is converted in place, as lua_tolstring does); null for
        /// any other value.
        /// </summary>
        public static byte[] tolstring(IntPtr l, int index)
        {
            UIntPtr len;
            // A number at index is replaced on the stack by its string form; doing this to a key
            // during table traversal upsets the traversal.
            IntPtr p = lua_tolstring(l, index, out len);
            if (p == IntPtr.Zero) { return null; }
            // The managed copy stays valid after the Lua string is popped or collected, which p
            // does not.
            byte[] buf = new byte[(int)len];
            Marshal.Copy(p, buf, 0, buf.Length);
            return buf;
        }
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_touserdata")]
        public static extern IntPtr touserdata(IntPtr l, int index);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_topointer")]
        public static extern IntPtr topointer(IntPtr l, int index);
        /// <summary>
        /// For a table without __len this is a border of the table; for strings and userdata it is
        /// their byte size.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_rawlen")]
        public static extern ulong rawlen(IntPtr l, int index);

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushnil")]
        public static extern void pushnil(IntPtr l);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushnumber")]
        public static extern void pushnumber(IntPtr l, double n);
        /// <summary>
        /// Keeps the Lua integer subtype, which pushnumber would turn into a float.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushinteger")]
        public static extern void pushinteger(IntPtr l, long n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        private static extern void lua_pushboolean(IntPtr l, int b);
        public static void pushboolean(IntPtr l, bool b) { lua_pushboolean(l, b ? 1 : 0); }
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushlstring")]
        public static extern IntPtr pushlstring(IntPtr l, byte[] s, UIntPtr len);
        public static void pushstring(IntPtr l, string s)
        {
            // Null becomes nil, so the caller always gets exactly one new stack slot.
            if (s == null) { pushnil(l); return; }
            // UTF-8 bytes with an explicit length, so embedded zero characters survive.
            byte[] b = Encoding.UTF8.GetBytes(s);
            pushlstring(l, b, (UIntPtr)b.Length);
        }
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushcclosure")]
        public static extern void pushcclosure(IntPtr l, CFunction fn, int n);
        public static void pushcfunction(IntPtr l, CFunction fn) { pushcclosure(l, fn, 0); }

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_createtable")]
        public static extern void createtable(IntPtr l, int narr, int nrec);
        public static void newtable(IntPtr l) { createtable(l, 0, 0); }
        /// <summary>
        /// Pushes a full userdata with nuvalue user values and returns the address of its memory
        /// block.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_newuserdatauv")]
        public static extern IntPtr newuserdatauv(IntPtr l, UIntPtr size, int nuvalue);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_rawget")]
        public static extern int rawget(IntPtr l, int index);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_rawset")]
        public static extern void rawset(IntPtr l, int index);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_rawgeti")]
        public static extern int rawgeti(IntPtr l, int index, long n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_rawseti")]
        public static extern void rawseti(IntPtr l, int index, long n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_getfield")]
        public static extern int getfield(IntPtr l, int index, string k);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_setfield")]
        public static extern void setfield(IntPtr l, int index, string k);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_getglobal")]
        public static extern int getglobal(IntPtr l, string name);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_setglobal")]
        public static extern void setglobal(IntPtr l, string name);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_getmetatable")]
        public static extern int getmetatable(IntPtr l, int index);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_setmetatable")]
        public static extern int setmetatable(IntPtr l, int index);

        /// <summary>
        /// msgh is the stack index of a message handler, or 0 for none; on an error the status is
        /// not LUA_OK and the error object is left on the top.
        /// </summary>
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pcallk")]
        public static extern int pcallk(IntPtr l, int nargs, int nresults, int msgh, IntPtr ctx, IntPtr k);
        /// <summary>
        /// Passes no continuation, which gives the plain lua_pcall behaviour.
        /// </summary>
        public static int pcall(IntPtr l, int nargs, int nresults, int msgh) { return pcallk(l, nargs, nresults, msgh, IntPtr.Zero, IntPtr.Zero); }
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int luaL_loadbufferx(IntPtr l, byte[] buff, UIntPtr sz, string name, string mode);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int luaL_ref(IntPtr l, int t);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void luaL_unref(IntPtr l, int t, int r);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void luaL_where(IntPtr l, int lvl);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void luaL_traceback(IntPtr l, IntPtr l1, string msg, int level);
    }

    public static class LuaLibEx
    {
        /// <summary>
        /// Pushes the bytes as a Lua string (nil for null).
        /// </summary>
        public static void pushbuffer(IntPtr l, byte[] buf)
        {
            // Unlike pushstring, the bytes go to Lua as they are, with no text encoding.
            if (buf == null) { LuaCoreLib.pushnil(l); return; }
            LuaCoreLib.pushlstring(l, buf, (UIntPtr)buf.Length);
        }
    }
}
