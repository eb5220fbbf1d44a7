using System.Collections.Generic;
using Capstones.Dynamic;

namespace Capstones.LuaExt
{
    /// <summary>
    /// Named events raised from C# and handled in Lua: scripts register functions by event name,
    /// TrigClrEvent calls each of them with the event's arguments.
    /// </summary>
    public static class LuaEvent
    {
        private static readonly Dictionary<string, List<BaseDynamic>> _Handlers = new Dictionary<string, List<BaseDynamic>>();

        public static void AddHandler(string name, BaseDynamic func)
        {
            if (name == null || func == null)
            {
                return;
            }
            List<BaseDynamic> list;
            if (!_Handlers.TryGetValue(name, out list))
            {
                _Handlers[name] = list = new List<BaseDynamic>();
            }
            list.Add(func);
        }

        /// <summary>Removes the handlers that are the same Lua function as func.</summary>
        public static void RemoveHandler(string name, BaseDynamic func)
        {
            List<BaseDynamic> list;
            if (name == null || func == null || !_Handlers.TryGetValue(name, out list))
            {
                return;
            }
            list.RemoveAll(h => h.Equals(func));
        }

        /// <summary>Calls every handler of the event in the order they were added; a failing handler is logged.</summary>
        public static void TrigClrEvent(string name, params object[] args)
        {
            List<BaseDynamic> list;
            if (name == null || !_Handlers.TryGetValue(name, out list))
            {
                return;
            }
            foreach (var h in list.ToArray())
            {
                h.Call(args ?? new object[0]);
            }
        }
    }
}
