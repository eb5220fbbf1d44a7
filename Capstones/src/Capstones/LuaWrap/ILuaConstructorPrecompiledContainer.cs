/*
 * Exposes the precompiled Lua call core used for constructors.
 */
namespace Capstones.LuaWrap
{
	public interface ILuaConstructorPrecompiledContainer
	{
		ILuaMethodPrecompiledCore ConstructorPrecompiled{ get;}
	}
}
