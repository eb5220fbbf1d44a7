/*
 * Contracts for generated Lua call entry points: one takes only the Lua state, the other also
 * takes a target object.
 */
namespace Capstones.LuaWrap
{
    public interface ILuaMethodPrecompiled
    {
        bool Call(System.IntPtr l);
    }

    /// <summary>
    /// Generated method information.
    /// </summary>
    public interface ILuaMethodPrecompiledCore
    {
        bool Call(System.IntPtr l,object target);
    }
}
