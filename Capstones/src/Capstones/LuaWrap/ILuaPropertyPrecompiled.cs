/*
 * Contracts for generated Lua property access by string key, with the value read from a stack
 * index, and for holders of such an accessor.
 */
namespace Capstones.LuaWrap
{
    public interface ILuaPropertyPrecompiled
	{
		bool Get (System.IntPtr l,object raw,string key);
		bool Set (System.IntPtr l,object raw,string key,int valindex);
	}

	public interface ILuaPropertyPrecompiledContainer
	{
		ILuaPropertyPrecompiled PropertyPrecompiled{ get;}
	}
}
