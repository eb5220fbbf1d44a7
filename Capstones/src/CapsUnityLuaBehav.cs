using System;
using Capstones.Dynamic;
using Capstones.LuaWrap;
using UnityEngine;

/// <summary>
/// Ties a Lua script to its object. When the engine wakes the component, the module file named by
/// InitLuaPath (found through package.path, e.g. "game/board" -> Lua/game/board.lua) is run afresh
/// with this component as its argument; the table it returns is this behaviour's table, whose
/// functions CallLuaFunc calls method style (the table as self).
/// </summary>
public class CapsUnityLuaBehav : MonoBehaviour
{
    public string InitLuaPath;

    private BaseDynamic _LuaTable;

    private static IntPtr _LoaderState;
    private static BaseDynamic _Loader;

    protected virtual void Awake()
    {
        if (string.IsNullOrEmpty(InitLuaPath))
        {
            return;
        }
        if (_Loader == null || _LoaderState != GlobalLua.L)
        {
            _Loader = GlobalLua.DoString(
                "return function(name, behav) return assert(loadfile(assert(package.searchpath(name, package.path))))(behav) end",
                "CapsUnityLuaBehav")[0] as BaseDynamic;
            _LoaderState = GlobalLua.L;
        }
        var rv = _Loader.Call(InitLuaPath, this);
        _LuaTable = rv.Length > 0 ? rv[0] as BaseDynamic : null;
    }

    public void CallLuaFunc(string name)
    {
        CallLuaFuncRaw(name);
    }

    public void CallLuaFunc<T1, T2>(string name, T1 a, T2 b)
    {
        CallLuaFuncRaw(name, a, b);
    }

    /// <summary>Calls tbl[name](tbl, args...) when the table has such a function.</summary>
    private void CallLuaFuncRaw(string name, params object[] args)
    {
        if (_LuaTable == null)
        {
            return;
        }
        var func = _LuaTable[name] as BaseDynamic;
        if (func == null)
        {
            return;
        }
        var fullArgs = new object[args.Length + 1];
        fullArgs[0] = _LuaTable;
        args.CopyTo(fullArgs, 1);
        func.Call(fullArgs);
    }
}
