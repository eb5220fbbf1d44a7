/*
 * Contract for calling on a target with arguments, building a per-target overload selector, and
 * storing a precompiled Lua call core.
 */
namespace Capstones.Dynamic
{
    public interface ICallableCore
    {
        object[] Call(object target, params object[] args);
        BaseDynamic CreateOverloadSelector(object tar);
		Capstones.LuaWrap.ILuaMethodPrecompiledCore Precompiled{ get; set;}
    }
}
