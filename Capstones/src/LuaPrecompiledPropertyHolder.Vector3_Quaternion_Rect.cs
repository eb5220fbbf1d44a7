/*
 * Exposes UnityEngine.Vector3 and UnityEngine.Quaternion to Lua through tables of precompiled
 * delegates. Each binding's constructor fills PropertyInfos with getter and setter delegates keyed
 * by the Lua-visible member name, and fills MethodInfos with call delegates, where the
 * string.Empty key holds the constructor. Instance accessors cast the raw object to a
 * ValueTypeContainer of the bound struct and read or write its _Value in place. Static members
 * ignore the target, read arguments from the Lua stack starting at slot 2, push one result and
 * return true. The Rect binding here declares no members.
 */
using System;
using Capstones.LuaExt;
using Capstones.LuaLib;
using Capstones.LuaWrap;
using Capstones.Dynamic;
using LuaPropertyPrecompiledBase = LuaPrecompiledPropertyHolder.LuaPropertyPrecompiledBase;


public partial class LuaPrecompiledPropertyHolder
{
    private partial class LuaPropertyPrecompiled_UnityEngine_Vector3 : LuaPropertyPrecompiledBase, ILuaValueTypePrecompiled
    {
        /// <summary>
        /// The casts in every instance accessor below assume this same struct, so changing the
        /// bound type here without changing those casts makes them throw InvalidCastException.
        /// </summary>
        protected override Type BindingType { get { return typeof(UnityEngine.Vector3); } }

        /// <summary>
        /// The entries for zero, one and back set only Get and have no Set delegate, unlike the x,
        /// y and z entries.
        /// </summary>
        public LuaPropertyPrecompiled_UnityEngine_Vector3()
        {
            // x
            PropertyInfos["x"] = new PropertyInfo()
            {
                Get = Get_x,
                Set = Set_x,
            };

            // y
            PropertyInfos["y"] = new PropertyInfo()
            {
                Get = Get_y,
                Set = Set_y,
            };

            // z
            PropertyInfos["z"] = new PropertyInfo()
            {
                Get = Get_z,
                Set = Set_z,
            };

            // zero
            PropertyInfos["zero"] = new PropertyInfo()
            {
                Get = Get_zero,
            };

            // one
            PropertyInfos["one"] = new PropertyInfo()
            {
                Get = Get_one,
            };

            // back
            PropertyInfos["back"] = new PropertyInfo()
            {
                Get = Get_back,
            };

            // new
            MethodInfos[string.Empty] = new LuaMethodPrecompiledCoreBase()
            {
                CallFunc = Call_Ctor,
            };
            // Normalize
            MethodInfos["Normalize"] = new LuaMethodPrecompiledCoreBase()
            {
                CallFunc = Call_Normalize,
            };
        }

        private static bool Get_x(IntPtr l, object raw, string key)
        {
            // raw must be a ValueTypeContainer<UnityEngine.Vector3>; any other object makes this
            // cast throw instead of returning false.
            var target = (ValueTypeContainer<UnityEngine.Vector3>)raw;
            var val = target._Value.x;
            LuaCoreLib.pushnumber(l, val);
            return true;
        }

        private static bool Set_x(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<UnityEngine.Vector3>)raw;
            // The Lua number is narrowed to float, so precision is lost: for example 0.1 is stored
            // as about 0.100000001.
            var val = (float)LuaCoreLib.tonumber(l, valindex);
            // This assignment compiles only because _Value is a field, so it mutates the struct
            // held by the container; copying _Value into a local and setting x on that copy would
            // leave the container unchanged.
            target._Value.x = val;
            return true;
        }

        private static bool Get_y(IntPtr l, object raw, string key)
        {
            // Same pattern as Get_x, reading the y component from the container.
            var target = (ValueTypeContainer<UnityEngine.Vector3>)raw;
            var val = target._Value.y;
            LuaCoreLib.pushnumber(l, val);
            return true;
        }

        private static bool Set_y(IntPtr l, object raw, string key, int valindex)
        {
            // Same narrowing and in-place write as Set_x, for y.
            var target = (ValueTypeContainer<UnityEngine.Vector3>)raw;
            var val = (float)LuaCoreLib.tonumber(l, valindex);
            target._Value.y = val;
            return true;
        }

        private static bool Get_z(IntPtr l, object raw, string key)
        {
            // Same pattern as Get_x, for z.
            var target = (ValueTypeContainer<UnityEngine.Vector3>)raw;
            var val = target._Value.z;
            LuaCoreLib.pushnumber(l, val);
            return true;
        }

        private static bool Set_z(IntPtr l, object raw, string key, int valindex)
        {
            // Same narrowing and in-place write as Set_x, for z.
            var target = (ValueTypeContainer<UnityEngine.Vector3>)raw;
            var val = (float)LuaCoreLib.tonumber(l, valindex);
            target._Value.z = val;
            return true;
        }

        private static bool Get_zero(IntPtr l, object raw, string key)
        {
            // raw is not read, and the static value is pushed with PushLua rather than as a
            // number.
            var val = UnityEngine.Vector3.zero;
            LuaTransHelper.PushLua(l, val);
            return true;
        }

        private static bool Get_one(IntPtr l, object raw, string key)
        {
            var val = UnityEngine.Vector3.one;
            LuaTransHelper.PushLua(l, val);
            return true;
        }

        private static bool Get_back(IntPtr l, object raw, string key)
        {
            var val = UnityEngine.Vector3.back;
            LuaTransHelper.PushLua(l, val);
            return true;
        }

        private static bool Call_Ctor(IntPtr l, object target)
        {
            // Slot 1 is not read, so a stack top of 4 means three components; for example slots
            // 2..4 holding 1, 2, 3 give (1, 2, 3).
            if (LuaCoreLib.gettop(l) == 4)
            {
                var x = (float)LuaCoreLib.tonumber(l, 2);
                var y = (float)LuaCoreLib.tonumber(l, 3);
                var z = (float)LuaCoreLib.tonumber(l, 4);
                var val = new UnityEngine.Vector3(x, y, z);
                LuaTransHelper.PushLua(l, val);
            }
            else if (LuaCoreLib.gettop(l) == 3)
            {
                // A stack top of 3 uses the two-argument Unity constructor, which sets z to 0, so
                // 5 and 6 give (5, 6, 0).
                var x = (float)LuaCoreLib.tonumber(l, 2);
                var y = (float)LuaCoreLib.tonumber(l, 3);
                var val = new UnityEngine.Vector3(x, y);
                LuaTransHelper.PushLua(l, val);
            }
            else
            {
                // Any other stack size, including extra arguments or none, yields (0, 0, 0) and
                // ignores whatever was passed.
                var val = default(UnityEngine.Vector3);
                LuaTransHelper.PushLua(l, val);
            }
            return true;
        }

        private static bool Call_Normalize(IntPtr l, object target)
        {
            // The argument in slot 2 is unwrapped to a Vector3. Unity's Normalize returns a zero
            // vector when the magnitude is very small; otherwise (3, 0, 4) becomes (0.6, 0, 0.8).
            var value1 = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<UnityEngine.Vector3>();

            var val = UnityEngine.Vector3.Normalize(value1);
            LuaTransHelper.PushLua(l, val);
            return true;
        }

        public ValueTypeContainer CreateContainer()
        {
            // The container type must match the casts in the accessors above.
            return new ValueTypeContainer<UnityEngine.Vector3>();
        }
    }
    /// <summary>
    /// Quaternion binding; it follows the same table layout as the Vector3 binding and adds
    /// euler-angle conversion and spherical interpolation.
    /// </summary>
    private class LuaPropertyPrecompiled_UnityEngine_Quaternion : LuaPropertyPrecompiledBase, ILuaValueTypePrecompiled
    {
        protected override Type BindingType { get { return typeof(UnityEngine.Quaternion); } }

        public LuaPropertyPrecompiled_UnityEngine_Quaternion()
        {
            // x
            PropertyInfos["x"] = new PropertyInfo()
            {
                Get = Get_x,
                Set = Set_x,
            };

            // y
            PropertyInfos["y"] = new PropertyInfo()
            {
                Get = Get_y,
                Set = Set_y,
            };

            // z
            PropertyInfos["z"] = new PropertyInfo()
            {
                Get = Get_z,
                Set = Set_z,
            };

            // w
            PropertyInfos["w"] = new PropertyInfo()
            {
                Get = Get_w,
                Set = Set_w,
            };

            // eulerAngles
            PropertyInfos["eulerAngles"] = new PropertyInfo()
            {
                Get = Get_eulerAngles,
                Set = Set_eulerAngles,
            };

            // new
            MethodInfos[string.Empty] = new LuaMethodPrecompiledCoreBase()
            {
                CallFunc = Call_Ctor,
            };
            // Euler
            MethodInfos["Euler"] = new LuaMethodPrecompiledCoreBase()
            {
                CallFunc = Call_Euler,
            };
            // Slerp
            MethodInfos["Slerp"] = new LuaMethodPrecompiledCoreBase()
            {
                CallFunc = Call_Slerp,
            };
        }

        private static bool Get_x(IntPtr l, object raw, string key)
        {
            // raw must be a ValueTypeContainer<UnityEngine.Quaternion>, or the cast throws.
            var target = (ValueTypeContainer<UnityEngine.Quaternion>)raw;
            var val = target._Value.x;
            LuaCoreLib.pushnumber(l, val);
            return true;
        }

        private static bool Set_x(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<UnityEngine.Quaternion>)raw;
            var val = (float)LuaCoreLib.tonumber(l, valindex);
            // Writes go straight into the stored quaternion without renormalising it, so changing
            // one component can leave it non-unit.
            target._Value.x = val;
            return true;
        }

        private static bool Get_y(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<UnityEngine.Quaternion>)raw;
            var val = target._Value.y;
            LuaCoreLib.pushnumber(l, val);
            return true;
        }

        private static bool Set_y(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<UnityEngine.Quaternion>)raw;
            var val = (float)LuaCoreLib.tonumber(l, valindex);
            target._Value.y = val;
            return true;
        }

        private static bool Get_z(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<UnityEngine.Quaternion>)raw;
            var val = target._Value.z;
            LuaCoreLib.pushnumber(l, val);
            return true;
        }

        private static bool Set_z(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<UnityEngine.Quaternion>)raw;
            var val = (float)LuaCoreLib.tonumber(l, valindex);
            target._Value.z = val;
            return true;
        }

        private static bool Get_w(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<UnityEngine.Quaternion>)raw;
            // Same pattern as Get_x, for the w component.
            var val = target._Value.w;
            LuaCoreLib.pushnumber(l, val);
            return true;
        }

        private static bool Set_w(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<UnityEngine.Quaternion>)raw;
            var val = (float)LuaCoreLib.tonumber(l, valindex);
            target._Value.w = val;
            return true;
        }

        private static bool Get_eulerAngles(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<UnityEngine.Quaternion>)raw;
            // The Vector3 result is pushed with PushLua, like the Vector3 values above, rather
            // than as a number.
            var val = target._Value.eulerAngles;
            LuaTransHelper.PushLua(l, val);
            return true;
        }

        private static bool Set_eulerAngles(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<UnityEngine.Quaternion>)raw;
            // The value in valindex is unwrapped to a Vector3 of angles, and assigning eulerAngles
            // rewrites all four components of the stored quaternion.
            var val = LuaTransHelper.GetLua(l, valindex).UnwrapDynamic<UnityEngine.Vector3>();
            target._Value.eulerAngles = val;
            return true;
        }

        private static bool Call_Ctor(IntPtr l, object target)
        {
            // A stack top of 5 takes four components from slots 2..5 and passes them through
            // unchanged, without normalising.
            if (LuaCoreLib.gettop(l) == 5)
            {
                var x = (float)LuaCoreLib.tonumber(l, 2);
                var y = (float)LuaCoreLib.tonumber(l, 3);
                var z = (float)LuaCoreLib.tonumber(l, 4);
                var w = (float)LuaCoreLib.tonumber(l, 5);
                var val = new UnityEngine.Quaternion(x, y, z, w);
                LuaTransHelper.PushLua(l, val);
            }
            else
            {
                // default(Quaternion) is (0, 0, 0, 0), not the identity rotation, so calling the
                // constructor with the wrong argument count gives a zero quaternion.
                var val = default(UnityEngine.Quaternion);
                LuaTransHelper.PushLua(l, val);
            }
            return true;
        }

        private static bool Call_Euler(IntPtr l, object target)
        {
            // A stack top of 4 reads three angles in degrees; for example (0, 90, 0) is a
            // 90-degree turn about the y axis.
            if (LuaCoreLib.gettop(l) == 4)
            {
                var x = (float)LuaCoreLib.tonumber(l, 2);
                var y = (float)LuaCoreLib.tonumber(l, 3);
                var z = (float)LuaCoreLib.tonumber(l, 4);

                var val = UnityEngine.Quaternion.Euler(x, y, z);
                LuaTransHelper.PushLua(l, val);
            }
            else
            {
                // Every other stack size reads only slot 2 and unwraps it as a Vector3, so a call
                // with two numbers does not take this path as three angles.
                var euler = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<UnityEngine.Vector3>();

                var val = UnityEngine.Quaternion.Euler(euler);
                LuaTransHelper.PushLua(l, val);
            }
            return true;
        }

        private static bool Call_Slerp(IntPtr l, object target)
        {
            // Unity clamps t to the range 0..1, so t = 2 gives value2 and t = 0.5 gives the
            // halfway rotation.
            var value1 = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<UnityEngine.Quaternion>();
            var value2 = LuaTransHelper.GetLua(l, 3).UnwrapDynamic<UnityEngine.Quaternion>();
            var t = (float)LuaCoreLib.tonumber(l, 4);

            var val = UnityEngine.Quaternion.Slerp(value1, value2, t);
            LuaTransHelper.PushLua(l, val);
            return true;
        }

        public ValueTypeContainer CreateContainer()
        {
            // The container type must match the Quaternion casts in the accessors above.
            return new ValueTypeContainer<UnityEngine.Quaternion>();
        }
    }
    private partial class LuaPropertyPrecompiled_UnityEngine_Rect : LuaPropertyPrecompiledBase, ILuaValueTypePrecompiled
    {
    }
}
