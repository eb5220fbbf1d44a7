using Capstones.LuaWrap;
using UnityEngine;

namespace Capstones.LuaLib
{
    /// <summary>
    /// Put (a subclass of) it on the scene's startup object: when the engine starts it, BeforeInit
    /// runs, then the startup script named by StartupLua is required (which prepares the Lua state).
    /// </summary>
    public class StartupAsset : MonoBehaviour
    {
        public string StartupLua = "startup";

        public virtual void BeforeInit()
        {
        }

        protected virtual void Start()
        {
            BeforeInit();
            GlobalLua.Require(StartupLua);
        }
    }
}
