/*
 * Builds, once per delegate type, a compiled factory that wraps a Lua-backed BaseDynamic in a
 * delegate of that type, and caches it in _Makers. The generated delegate boxes its arguments into
 * an object array and passes them to func.Call. It then either discards the results or turns the
 * first one into the return type through First.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Capstones.Dynamic;

namespace Capstones.LuaWrap
{
    /// <summary>
    /// Makes C# delegates that call a Lua function: the arguments go to Lua, the first result comes
    /// back as the delegate's return type.
    /// </summary>
    public static class CapsLuaDelegateGenerator
    {
        private static readonly Dictionary<Type, Func<BaseDynamic, Delegate>> _Makers = new Dictionary<Type, Func<BaseDynamic, Delegate>>();

        public static T CreateDelegate<T>(BaseDynamic func)
        {
            // The cast goes through object because the compiler cannot convert Delegate to an
            // unconstrained T directly.
            return (T)(object)CreateDelegate(typeof(T), func);
        }

        public static Delegate CreateDelegate(Type delegateType, BaseDynamic func)
        {
            Func<BaseDynamic, Delegate> maker;
            if (!_Makers.TryGetValue(delegateType, out maker))
            {
                // func => (a, b) => First<R>(func.Call(new object[] { a, b }))
                var invoke = delegateType.GetMethod("Invoke");
                var f = Expression.Parameter(typeof(BaseDynamic), "func");
                var ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
                Expression body = Expression.Call(f, typeof(BaseDynamic).GetMethod("Call"),
                    Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
                // For a void delegate the call is wrapped in a void-typed block, so the object[]
                // result is dropped and the lambda's type matches Invoke.
                body = invoke.ReturnType == typeof(void)
                    ? (Expression)Expression.Block(typeof(void), body)
                    : Expression.Call(typeof(CapsLuaDelegateGenerator).GetMethod("First").MakeGenericMethod(invoke.ReturnType), body);
                var inner = Expression.Lambda(delegateType, body, ps);
                // The outer lambda takes func and returns the inner lambda closed over it, so
                // compiling happens once per type and each later call only captures a new func.
                _Makers[delegateType] = maker = Expression.Lambda<Func<BaseDynamic, Delegate>>(inner, f).Compile();
            }
            return maker(func);
        }

        public static T First<T>(object[] results)
        {
            // With no results the caller gets default(T), e.g. 0 for int or null for a reference
            // type.
            return results.Length > 0 ? results[0].UnwrapDynamic<T>() : default(T);
        }
    }
}
