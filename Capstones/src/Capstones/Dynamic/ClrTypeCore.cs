using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Capstones.LuaWrap;

namespace Capstones.Dynamic
{
    /// <summary>
    /// The reflective path for one type: public fields and properties by name, methods by name
    /// (an overload chosen by argument count and type), constructors through Call. Precompiled is
    /// the type's precompiled constructor (the "" entry of its Methods table), if any.
    /// </summary>
    public class ClrTypeCore : IClrTypeCore
    {
        private const BindingFlags Flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        private static readonly Dictionary<Type, ClrTypeCore> _Cores = new Dictionary<Type, ClrTypeCore>();

        public static ClrTypeCore Get(Type t)
        {
            ClrTypeCore core;
            if (!_Cores.TryGetValue(t, out core))
            {
                _Cores[t] = core = new ClrTypeCore(t);
            }
            return core;
        }

        private readonly Type _Type;
        private readonly Dictionary<string, MemberInfo> _Members = new Dictionary<string, MemberInfo>();
        private readonly Dictionary<string, ClrMethodCore> _MethodCores = new Dictionary<string, ClrMethodCore>();

        private ClrTypeCore(Type t)
        {
            _Type = t;
            var members = t.GetFields(Flags).Cast<MemberInfo>().Concat(t.GetProperties(Flags).Where(p => p.GetIndexParameters().Length == 0));
            foreach (var m in members)
            {
                MemberInfo old;
                // A member hidden by a derived one ("new") is left out.
                if (!_Members.TryGetValue(m.Name, out old) || m.DeclaringType.IsSubclassOf(old.DeclaringType))
                {
                    _Members[m.Name] = m;
                }
            }
            Dictionary<string, ILuaMethodPrecompiledCore> pre;
            ILuaMethodPrecompiledCore ctor;
            if (LuaPrecompiledPropertyHolder.Methods.TryGetValue(t, out pre) && pre.TryGetValue("", out ctor))
            {
                Precompiled = ctor;
            }
        }

        public Type BindingType { get { return _Type; } }
        public ILuaMethodPrecompiledCore Precompiled { get; set; }

        internal IEnumerable<MemberInfo> Members { get { return _Members.Values; } }

        /// <summary>
        /// The core of the methods named name (with the first precompiled entry of that name met
        /// walking up from this type), or null when there is neither.
        /// </summary>
        public ClrMethodCore GetMethodCore(string name)
        {
            ClrMethodCore core;
            if (!_MethodCores.TryGetValue(name, out core))
            {
                ILuaMethodPrecompiledCore pre = null;
                for (var t = _Type; t != null && pre == null; t = t.BaseType)
                {
                    Dictionary<string, ILuaMethodPrecompiledCore> m;
                    if (LuaPrecompiledPropertyHolder.Methods.TryGetValue(t, out m)) { m.TryGetValue(name, out pre); }
                }
                var overloads = _Type.GetMethods(Flags).Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToArray();
                if (pre != null || overloads.Length > 0)
                {
                    core = new ClrMethodCore(_Type.Name + "." + name, overloads) { Precompiled = pre };
                }
                _MethodCores[name] = core;
            }
            return core;
        }

        /// <summary>
        /// The value of a field or property, or the method core for a method name; null when the
        /// key names nothing. tar null reads statics only; a container target is read in its value.
        /// </summary>
        public object GetFieldFor(object tar, object key)
        {
            string name = key as string;
            if (name == null) { return null; }
            MemberInfo m;
            if (_Members.TryGetValue(name, out m))
            {
                var inst = DynamicHelper.UnwrapDynamic(tar);
                var f = m as FieldInfo;
                if (f != null) { return f.IsStatic || inst != null ? f.GetValue(f.IsStatic ? null : inst) : null; }
                var p = (PropertyInfo)m;
                var getter = p.GetGetMethod();
                if (getter == null) { throw new InvalidOperationException(_Type.Name + ": cannot index '" + name + "'. Write-only?"); }
                return getter.IsStatic || inst != null ? Invoke(getter, getter.IsStatic ? null : inst, null) : null;
            }
            return GetMethodCore(name);
        }

        /// <summary>
        /// Sets a writable field or property; false when the key names none. A container target
        /// gets the changed value back.
        /// </summary>
        public bool SetFieldFor(object tar, object key, object val)
        {
            string name = key as string;
            MemberInfo m;
            if (name == null || !_Members.TryGetValue(name, out m)) { return false; }
            var inst = DynamicHelper.UnwrapDynamic(tar);
            var f = m as FieldInfo;
            var setter = f == null ? ((PropertyInfo)m).GetSetMethod() : null;
            bool isStatic = f != null ? f.IsStatic : setter != null && setter.IsStatic;
            if (f != null ? f.IsInitOnly || f.IsLiteral : setter == null) { return false; }
            if (!isStatic && inst == null) { return false; }
            var v = DynamicHelper.ConvertTo(val, f != null ? f.FieldType : ((PropertyInfo)m).PropertyType);
            if (f != null) { f.SetValue(isStatic ? null : inst, v); }
            else { Invoke(setter, isStatic ? null : inst, new object[] { v }); }
            var c = tar as ValueTypeContainer;
            if (c != null && !isStatic) { c.Value = inst; }
            return true;
        }

        /// <summary>
        /// Constructs the type.
        /// </summary>
        public object[] Call(object target, params object[] args)
        {
            if (_Type.IsValueType && args.Length == 0) { return new object[] { Activator.CreateInstance(_Type) }; }
            var ctor = ClrMethodCore.Select(_Type.GetConstructors(), args, false);
            if (ctor == null) { throw new ArgumentException("No constructor of " + _Type.Name + " takes these " + args.Length + " arguments."); }
            return new object[] { Invoke(ctor, null, ClrMethodCore.ConvertArgs(ctor, args)) };
        }

        public BaseDynamic CreateOverloadSelector(object tar)
        {
            return null;
        }

        internal static object Invoke(MethodBase m, object inst, object[] args)
        {
            try
            {
                var c = m as ConstructorInfo;
                return c != null ? c.Invoke(args) : m.Invoke(inst, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }

    /// <summary>
    /// The methods of one name of a type, called reflectively unless Precompiled handles the call.
    /// </summary>
    public class ClrMethodCore : ICallableCore
    {
        private readonly string _Name;
        private readonly MethodBase[] _Overloads;

        public ClrMethodCore(string name, MethodBase[] overloads)
        {
            _Name = name;
            _Overloads = overloads;
        }

        public ILuaMethodPrecompiledCore Precompiled { get; set; }

        public object[] Call(object target, params object[] args)
        {
            var inst = DynamicHelper.UnwrapDynamic(target);
            var m = Select(_Overloads, args, inst != null);
            if (m == null) { throw new ArgumentException("No overload of " + _Name + " takes these " + args.Length + " arguments."); }
            var rv = ClrTypeCore.Invoke(m, m.IsStatic ? null : inst, ConvertArgs(m, args));
            var c = target as ValueTypeContainer;
            if (c != null && !m.IsStatic) { c.Value = inst; }
            return ((MethodInfo)m).ReturnType == typeof(void) ? new object[0] : new object[] { rv };
        }

        public BaseDynamic CreateOverloadSelector(object tar)
        {
            return null;
        }

        /// <summary>
        /// The overload whose parameters fit args best (missing trailing arguments must be
        /// optional; a params array takes the extra ones); instance methods only with a target.
        /// </summary>
        internal static MethodBase Select(MethodBase[] overloads, object[] args, bool hasTarget)
        {
            MethodBase best = null;
            int bestScore = -1;
            foreach (var m in overloads)
            {
                if (!m.IsStatic && !hasTarget && !(m is ConstructorInfo)) { continue; }
                var ps = m.GetParameters();
                bool expand = Expands(ps, args);
                int n = expand ? ps.Length - 1 : ps.Length;
                if (!expand && args.Length > ps.Length) { continue; }
                int score = 0;
                for (int i = 0; i < Math.Max(n, args.Length) && score >= 0; ++i)
                {
                    int s = i >= n ? DynamicHelper.Match(args[i], ps[n].ParameterType.GetElementType())
                        : i < args.Length ? DynamicHelper.Match(args[i], ps[i].ParameterType) : ps[i].IsOptional ? 0 : -1;
                    score = s < 0 ? -1 : score + s;
                }
                if (score > bestScore)
                {
                    best = m;
                    bestScore = score;
                }
            }
            return best;
        }

        // Whether the arguments from the params array's place on are packed into that array.
        private static bool Expands(ParameterInfo[] ps, object[] args)
        {
            int last = ps.Length - 1;
            return last >= 0 && ps[last].IsDefined(typeof(ParamArrayAttribute), false)
                && !(args.Length == ps.Length && DynamicHelper.Match(args[last], ps[last].ParameterType) >= 0);
        }

        internal static object[] ConvertArgs(MethodBase m, object[] args)
        {
            var ps = m.GetParameters();
            bool expand = Expands(ps, args);
            int n = expand ? ps.Length - 1 : ps.Length;
            var rv = new object[ps.Length];
            for (int i = 0; i < n; ++i)
            {
                rv[i] = i < args.Length ? DynamicHelper.ConvertTo(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
            }
            if (expand)
            {
                var et = ps[n].ParameterType.GetElementType();
                var arr = Array.CreateInstance(et, Math.Max(0, args.Length - n));
                for (int i = 0; i < arr.Length; ++i)
                {
                    arr.SetValue(DynamicHelper.ConvertTo(args[n + i], et), i);
                }
                rv[n] = arr;
            }
            return rv;
        }
    }

    /// <summary>
    /// One field or property as a callable: no argument reads it, one argument writes it.
    /// </summary>
    public class ClrMemberCore : ICallableCore
    {
        private readonly ClrTypeCore _Type;
        private readonly string _Name;

        public ClrMemberCore(ClrTypeCore type, string name)
        {
            _Type = type;
            _Name = name;
        }

        public ILuaMethodPrecompiledCore Precompiled { get; set; }

        public object[] Call(object target, params object[] args)
        {
            if (args.Length == 0) { return new object[] { _Type.GetFieldFor(target, _Name) }; }
            if (!_Type.SetFieldFor(target, _Name, args[0]))
            {
                throw new InvalidOperationException(_Type.BindingType.Name + ": cannot set '" + _Name + "'. Read-only?");
            }
            return new object[0];
        }

        public BaseDynamic CreateOverloadSelector(object tar)
        {
            return null;
        }
    }
}
