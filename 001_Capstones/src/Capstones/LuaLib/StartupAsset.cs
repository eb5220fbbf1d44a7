using Capstones.LuaWrap;
using UnityEngine;

namespace Capstones.LuaLib
{
    /// <summary>
    /// Put (a subclass of) it on the scene's startup object: when the engine starts it, the Lua state
    /// is prepared, BeforeInit runs, then the startup script named by StartupLua is required.
    /// </summary>
    public class StartupAsset : MonoBehaviour
    {
        public string StartupLua = "startup";

        public virtual void BeforeInit()
        {
        }

        protected virtual void Start()
        {
            if (GlobalLua.L == System.IntPtr.Zero) return;
            BeforeInit();
            GlobalLua.Require(StartupLua);
        }
    }
}
