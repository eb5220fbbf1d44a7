// Stand-in for the g3 (geometry) and LuaInterface libraries: the project only names them in using
// directives. A namespace with no type is not compiled into the assembly, so each holds one unused
// internal marker type.
namespace g3
{
    internal static class Marker
    {
    }
}

namespace LuaInterface
{
    internal static class Marker
    {
    }
}
