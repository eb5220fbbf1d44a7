/*
 * Owns the single Lua state, creating it lazily on the first read of L. DoString loads source text
 * as a chunk, and Require calls Lua's require. Both run through PCall, which makes a protected
 * call and copies every result above the saved stack top into an object array. Each entry point
 * restores the saved top in a finally block, so the stack is left as it was whether the call
 * returns or throws LuaException.
 */
using System;
using System.IO;
using System.Text;
using Capstones.LuaLib;

namespace Capstones.LuaWrap
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    /// <summary>
    /// The game's one Lua state, made on first use: standard libraries, the clr table and the
    /// package.path entries for the Lua folders beside the build and under Application.dataPath.
    /// </summary>
    public static class GlobalLua
    {
        private static IntPtr _L;
        public static IntPtr L
        {
            get
            {
                if (_L == IntPtr.Zero)
                {
                    var l = LuaCoreLib.luaL_newstate();
                    LuaCoreLib.luaL_openlibs(l);
                    // _L is assigned before the setup below, so any read of L during that setup
                    // returns this state instead of creating another.
                    _L = l;
                    LuaTransHelper.Init(l);
                    // Stack: package, then its path string; after the pop only package remains at
                    // -1, which is why setfield uses -2 once the new string is pushed.
                    LuaCoreLib.getglobal(l, "package");
                    LuaCoreLib.getfield(l, -1, "path");
                    string path = LuaTransHelper.GetLua(l, -1) as string;
                    LuaCoreLib.pop(l, 1);
                    // For example, a path of "a/?.lua" becomes
                    // "a/?.lua;<base>/Lua/?.lua;<dataPath>/Lua/?.lua".
                    path += ";" + Path.Combine(AppContext.BaseDirectory, "Lua", "?.lua")
                        + ";" + Path.Combine(UnityEngine.Application.dataPath, "Lua", "?.lua");
                    LuaCoreLib.pushstring(l, path);
                    LuaCoreLib.setfield(l, -2, "path");
                    LuaCoreLib.pop(l, 1);
                }
                return _L;
            }
        }

        public static object[] DoString(string code, string chunkName = null)
        {
            // Without a chunk name, the source text itself names the chunk in error messages.
            return Run(Encoding.UTF8.GetBytes(code), chunkName ?? code);
        }

        public static object[] Require(string moduleName)
        {
            var l = L;
            int top = LuaCoreLib.gettop(l);
            try
            {
                LuaCoreLib.getglobal(l, "require");
                LuaCoreLib.pushstring(l, moduleName);
                return PCall(l, top, 1);
            }
            finally
            {
                LuaCoreLib.settop(l, top);
            }
        }

        private static object[] Run(byte[] code, string chunkName)
        {
            var l = L;
            int top = LuaCoreLib.gettop(l);
            try
            {
                // On a load failure the error value is on top of the stack; the finally block
                // clears it after the exception is built.
                if (LuaCoreLib.luaL_loadbufferx(l, code, (UIntPtr)code.Length, chunkName, null) != LuaCoreLib.LUA_OK)
                {
                    throw new LuaException(LuaTransHelper.ErrorText(l, -1));
                }
                return PCall(l, top, 0);
            }
            finally
            {
                LuaCoreLib.settop(l, top);
            }
        }

        // The function and its nargs arguments are above top; the results are read back from there.
        private static object[] PCall(IntPtr l, int top, int nargs)
        {
            if (LuaCoreLib.pcall(l, nargs, LuaCoreLib.LUA_MULTRET, 0) != LuaCoreLib.LUA_OK)
            {
                throw new LuaException(LuaTransHelper.ErrorText(l, -1));
            }
            // LUA_MULTRET keeps every result, so their count is the new top minus the saved one;
            // e.g. saved top 2 and three results give top 5, read from slots 3 to 5.
            var rv = new object[LuaCoreLib.gettop(l) - top];
            for (int i = 0; i < rv.Length; ++i)
            {
                rv[i] = LuaTransHelper.GetLua(l, top + 1 + i);
            }
            return rv;
        }
    }
}
