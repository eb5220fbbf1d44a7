/*
 * Contract that turns a set of generic type arguments into a callable core.
 */
namespace Capstones.Dynamic
{
    public interface IGenericCore
    {
        ICallableCore BindTypes(Types genericTypes);
        ICallableCore DetermineTypes(Types types);
    }

}
