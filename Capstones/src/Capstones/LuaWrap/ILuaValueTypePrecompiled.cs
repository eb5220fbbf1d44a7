/*
 * Contract for generated code that creates a container for a value type.
 */
namespace Capstones.LuaWrap
{
    public interface ILuaValueTypePrecompiled
    {
        ValueTypeContainer CreateContainer();
    }
}
