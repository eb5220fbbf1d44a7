using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Capstones.LuaWrap;

namespace Capstones.Dynamic
{
    /// <summary>
    /// Generic type arguments, as IGenericCore takes them.
    /// </summary>
    public class Types : List<Type>
    {
    }

    public static class DynamicHelper
    {
        private static readonly Dictionary<string, Type> _FoundTypes = new Dictionary<string, Type>();

        /// <summary>
        /// The public type of that full name in any loaded assembly, or null.
        /// </summary>
        internal static Type FindType(string fullName)
        {
            Type t;
            if (_FoundTypes.TryGetValue(fullName, out t)) { return t; }
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = asm.GetType(fullName, false);
                if (t != null && t.IsPublic)
                {
                    _FoundTypes[fullName] = t;
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// A container gives its value; anything else (a BaseDynamic too) stays itself.
        /// </summary>
        public static object UnwrapDynamic(object obj)
        {
            var c = obj as ValueTypeContainer;
            return c == null ? obj : c.Value;
        }

        /// <summary>
        /// obj as T (see ConvertTo); a value that is no T reads as null when T is a class, as the
        /// precompiled overloads expect when they read one argument as each type it may be.
        /// </summary>
        public static T UnwrapDynamic<T>(this object obj)
        {
            try { return (T)ConvertTo(obj, typeof(T)); }
            catch (InvalidCastException) when (!typeof(T).IsValueType) { return default(T); }
        }

        /// <summary>
        /// A value from Lua as type t: a container gives its value, a number converts to the
        /// numeric or enum type, a Lua function to a delegate, a Lua table to an array or list;
        /// nil is the default of t. Anything else that is not a t throws InvalidCastException.
        /// </summary>
        public static object ConvertTo(object obj, Type t)
        {
            obj = UnwrapDynamic(obj);
            if (t.IsByRef) { t = t.GetElementType(); }
            if (obj == null) { return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null; }
            if (t.IsInstanceOfType(obj)) { return obj; }
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t.IsEnum)
            {
                if (obj is string) { return Enum.Parse(t, (string)obj); }
                return Enum.ToObject(t, Convert.ToInt64(obj));
            }
            var bd = obj as BaseDynamic;
            if (bd != null)
            {
                if (typeof(Delegate).IsAssignableFrom(t)) { return CapsLuaDelegateGenerator.CreateDelegate(t, bd); }
                if (t.IsArray)
                {
                    var items = bd.GetItems();
                    var arr = Array.CreateInstance(t.GetElementType(), items.Length);
                    for (int i = 0; i < items.Length; ++i)
                    {
                        arr.SetValue(ConvertTo(items[i], t.GetElementType()), i);
                    }
                    return arr;
                }
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var list = (IList)Activator.CreateInstance(t);
                    foreach (var item in bd.GetItems())
                    {
                        list.Add(ConvertTo(item, t.GetGenericArguments()[0]));
                    }
                    return list;
                }
            }
            if (t == typeof(string))
            {
                return obj is double ? ((double)obj).ToString("R", CultureInfo.InvariantCulture) : obj.ToString();
            }
            if (obj is double && IsNumeric(t) && t != typeof(float) && t != typeof(double) && t != typeof(decimal))
            {
                // Lua numbers are cut toward zero for integral types, as the precompiled code does.
                obj = Math.Truncate((double)obj);
            }
            if (obj is IConvertible && (IsNumeric(t) || t == typeof(bool)))
            {
                return Convert.ChangeType(obj, t, CultureInfo.InvariantCulture);
            }
            throw new InvalidCastException("Cannot convert " + obj.GetType() + " to " + t + ".");
        }

        /// <summary>
        /// How well a Lua-side value fits a parameter type: negative when it does not fit, higher
        /// for closer fits (used to choose among overloads).
        /// </summary>
        internal static int Match(object obj, Type t)
        {
            obj = UnwrapDynamic(obj);
            if (t.IsByRef) { t = t.GetElementType(); }
            if (obj == null) { return !t.IsValueType || Nullable.GetUnderlyingType(t) != null ? 1 : -1; }
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (obj.GetType() == t) { return 4; }
            if (t.IsInstanceOfType(obj)) { return t == typeof(object) ? 1 : 3; }
            if (obj is double) { return IsNumeric(t) ? 2 : t.IsEnum ? 1 : -1; }
            if (obj is string && t.IsEnum) { return 1; }
            if (obj is BaseDynamic && (typeof(Delegate).IsAssignableFrom(t) || t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))) { return 2; }
            return -1;
        }

        private static bool IsNumeric(Type t)
        {
            var code = Type.GetTypeCode(t);
            return !t.IsEnum && code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }
    }
}
