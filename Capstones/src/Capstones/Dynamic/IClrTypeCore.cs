/*
 * Extends the callable contract with a bound CLR type and keyed field reads and writes on a
 * target; a separate contract reports one major type plus a whole group of types.
 */
using System;
namespace Capstones.Dynamic
{
    public interface IClrTypeCore : ICallableCore
    {
        Type BindingType { get; }
        object GetFieldFor(object tar, object key);
        bool SetFieldFor(object tar, object key, object val);
        
    }

    public interface IClrTypeCoreForTypeGroup 
    {
        Type MajorType { get;}
        Type[] AllTypes { get;}

    }
}
