/*
 * Pins a Lua value in the registry of the given state, keeping its registry ref for pushing it
 * back and its pointer for identity, so Equals and GetHashCode match any two wrappers of one table
 * or function. The finaliser only queues the ref; FreeDeadRefs releases queued refs on the Lua
 * thread at the next construction or Call. Call, the indexer and GetItems each save the stack top
 * and restore it in finally, so nothing they push outlives them, even on an exception.
 */
using System;
using System.Collections.Concurrent;
using Capstones.LuaLib;
using Capstones.LuaWrap;

namespace Capstones.Dynamic
{
    /// <summary>
    /// A Lua function or table held by C#, through a reference in the registry of the global Lua
    /// state. Two BaseDynamic of one Lua value are Equal.
    /// </summary>
    public class BaseDynamic
    {
        private static readonly ConcurrentQueue<int> _DeadRefs = new ConcurrentQueue<int>();
        /// <summary>
        /// Held in a static field so the delegate handed to Lua as a C function stays alive.
        /// </summary>
        private static readonly LuaCoreLib.CFunction _Traceback = Traceback;
        private readonly int _Ref;
        private readonly IntPtr _Ptr;

        internal BaseDynamic(IntPtr l, int index)
        {
            FreeDeadRefs(l);
            LuaCoreLib.pushvalue(l, index);
            // The pointer must be read from the copy before luaL_ref pops it.
            _Ptr = LuaCoreLib.topointer(l, -1);
            _Ref = LuaCoreLib.luaL_ref(l, LuaCoreLib.LUA_REGISTRYINDEX);
        }

        ~BaseDynamic()
        {
            // The finaliser thread must not touch Lua; the ref is freed on the next use.
            _DeadRefs.Enqueue(_Ref);
        }

        private static void FreeDeadRefs(IntPtr l)
        {
            int r;
            while (_DeadRefs.TryDequeue(out r))
            {
                LuaCoreLib.luaL_unref(l, LuaCoreLib.LUA_REGISTRYINDEX, r);
            }
        }

        public void PushToLua(IntPtr l)
        {
            LuaCoreLib.rawgeti(l, LuaCoreLib.LUA_REGISTRYINDEX, _Ref);
        }

        /// <summary>
        /// Calls the Lua value with args; a Lua error is logged (with its traceback) and gives an
        /// empty array.
        /// </summary>
        public object[] Call(params object[] args)
        {
            var l = GlobalLua.L;
            int top = LuaCoreLib.gettop(l);
            try
            {
                FreeDeadRefs(l);
                args = args ?? new object[0];
                // Room for the traceback handler, the function and every argument, plus one spare.
                LuaCoreLib.checkstack(l, args.Length + 3);
                LuaCoreLib.pushcfunction(l, _Traceback);
                PushToLua(l);
                foreach (var arg in args)
                {
                    LuaTransHelper.PushLua(l, arg);
                }
                // The handler sits at top + 1, below the function, so a failing call leaves a
                // message with its traceback at -1.
                if (LuaCoreLib.pcall(l, args.Length, LuaCoreLib.LUA_MULTRET, top + 1) != LuaCoreLib.LUA_OK)
                {
                    UnityEngine.Debug.LogError(LuaTransHelper.ErrorText(l, -1));
                    return new object[0];
                }
                // Results start at top + 2, above the handler: with top 5 and two results the
                // stack top is 8, giving 8 - 5 - 1 = 2 items read from 7 and 8.
                var rv = new object[LuaCoreLib.gettop(l) - top - 1];
                for (int i = 0; i < rv.Length; ++i)
                {
                    rv[i] = LuaTransHelper.GetLua(l, top + 2 + i);
                }
                return rv;
            }
            finally
            {
                LuaCoreLib.settop(l, top);
            }
        }

        private static int Traceback(IntPtr l)
        {
            // Appends a traceback, starting at level 1, to the error text at index 1 and returns
            // that string as the handler's result.
            LuaCoreLib.luaL_traceback(l, l, LuaTransHelper.ErrorText(l, 1), 1);
            return 1;
        }

        /// <summary>
        /// A field of the table (raw access; null for a function).
        /// </summary>
        public object this[object key]
        {
            get
            {
                var l = GlobalLua.L;
                int top = LuaCoreLib.gettop(l);
                try
                {
                    PushToLua(l);
                    if (key == null || LuaCoreLib.type(l, -1) != LuaCoreLib.LUA_TTABLE) { return null; }
                    LuaTransHelper.PushLua(l, key);
                    LuaCoreLib.rawget(l, -2);
                    return LuaTransHelper.GetLua(l, -1);
                }
                finally
                {
                    LuaCoreLib.settop(l, top);
                }
            }
            set
            {
                var l = GlobalLua.L;
                int top = LuaCoreLib.gettop(l);
                try
                {
                    PushToLua(l);
                    // Lua does not accept nil or NaN as a table key, so those writes are dropped.
                    if (key == null || LuaCoreLib.type(l, -1) != LuaCoreLib.LUA_TTABLE || key is double && double.IsNaN((double)key)) { return; }
                    LuaTransHelper.PushLua(l, key);
                    LuaTransHelper.PushLua(l, value);
                    LuaCoreLib.rawset(l, -3);
                }
                finally
                {
                    LuaCoreLib.settop(l, top);
                }
            }
        }

        /// <summary>
        /// The table's items 1..#t (for arrays and lists made from a Lua table).
        /// </summary>
        internal object[] GetItems()
        {
            var l = GlobalLua.L;
            int top = LuaCoreLib.gettop(l);
            try
            {
                PushToLua(l);
                if (LuaCoreLib.type(l, -1) != LuaCoreLib.LUA_TTABLE) { return new object[0]; }
                var rv = new object[(int)LuaCoreLib.rawlen(l, -1)];
                for (int i = 0; i < rv.Length; ++i)
                {
                    // top + 1 is the table's absolute index, which stays valid while items are
                    // pushed and popped.
                    LuaCoreLib.rawgeti(l, top + 1, i + 1);
                    rv[i] = LuaTransHelper.GetLua(l, -1);
                    LuaCoreLib.pop(l, 1);
                }
                return rv;
            }
            finally
            {
                LuaCoreLib.settop(l, top);
            }
        }

        public override bool Equals(object obj)
        {
            var o = obj as BaseDynamic;
            // Compared by pointer, not by ref, since each wrapper of one value takes its own ref.
            return o != null && o._Ptr == _Ptr;
        }

        public override int GetHashCode()
        {
            return _Ptr.GetHashCode();
        }
    }
}
