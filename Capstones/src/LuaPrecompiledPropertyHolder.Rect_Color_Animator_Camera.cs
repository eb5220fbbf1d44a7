/*
 * Exposes UnityEngine Rect, Color and Animator to Lua through precompiled lookup tables, so
 * scripts can read and write fields and call members without reflection. Each binding's
 * constructor fills PropertyInfos and MethodInfos, mapping a Lua key to a static delegate, and
 * BindingType names the CLR type the table serves. Rect and Color values live inside
 * ValueTypeContainer<T> objects made by CreateContainer, and every getter and setter casts its raw
 * argument to that container and works on its _Value field. Call handlers read arguments from
 * stack slot 2 upward and use gettop to pick an overload, so the count they test is one more than
 * the number of arguments.
 */
using System;
using UnityEngine;
using Capstones.Dynamic;
using Capstones.LuaLib;
using Capstones.LuaWrap;

public partial class LuaPrecompiledPropertyHolder
{
    private partial class LuaPropertyPrecompiled_UnityEngine_Rect : LuaPropertyPrecompiledBase, ILuaValueTypePrecompiled
    {
        /// <summary>
        /// Each key is the exact, case-sensitive name a script uses, and the constructor handler is
        /// stored under the empty-string method key rather than a name.
        /// </summary>
        public LuaPropertyPrecompiled_UnityEngine_Rect()
        {
            PropertyInfos["x"] = new PropertyInfo() { Get = Get_x, Set = Set_x };
            PropertyInfos["y"] = new PropertyInfo() { Get = Get_y, Set = Set_y };
            // xMin/yMin/xMax/yMax follow Unity's Rect rules, unlike x and y: on Rect(0,0,10,10),
            // setting x to 5 moves the rect to span 5..15, while setting xMin to 5 keeps xMax at
            // 10 and shrinks width to 5.
            PropertyInfos["xMin"] = new PropertyInfo() { Get = Get_xMin, Set = Set_xMin };
            PropertyInfos["yMin"] = new PropertyInfo() { Get = Get_yMin, Set = Set_yMin };
            PropertyInfos["xMax"] = new PropertyInfo() { Get = Get_xMax, Set = Set_xMax };
            PropertyInfos["yMax"] = new PropertyInfo() { Get = Get_yMax, Set = Set_yMax };
            PropertyInfos["width"] = new PropertyInfo() { Get = Get_width, Set = Set_width };
            PropertyInfos["height"] = new PropertyInfo() { Get = Get_height, Set = Set_height };
            MethodInfos[string.Empty] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_Ctor };
        }

        /// <summary>
        /// Identifies the CLR type this property table describes.
        /// </summary>
        protected override Type BindingType
        {
            get
            {
                return typeof(Rect);
            }
        }

        /// <summary>
        /// Casting raw assumes the object is the Rect container from CreateContainer; any other
        /// object throws InvalidCastException. The float is widened to a Lua double when pushed.
        /// </summary>
        static bool Get_x(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            LuaCoreLib.pushnumber(l, target._Value.x);
            return true;
        }

        /// <summary>
        /// The container is a class, because its generic form is returned as the ValueTypeContainer
        /// base, so writing through target._Value changes the stored Rect itself rather than a
        /// copy. The Lua double is narrowed to float, so 0.1 is stored as the nearest float.
        /// </summary>
        static bool Set_x(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            target._Value.x = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        static bool Get_y(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            LuaCoreLib.pushnumber(l, target._Value.y);
            return true;
        }

        static bool Set_y(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            target._Value.y = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        static bool Get_xMin(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            LuaCoreLib.pushnumber(l, target._Value.xMin);
            return true;
        }

        static bool Set_xMin(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            target._Value.xMin = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        static bool Get_yMin(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            LuaCoreLib.pushnumber(l, target._Value.yMin);
            return true;
        }

        static bool Set_yMin(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            target._Value.yMin = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        static bool Get_xMax(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            LuaCoreLib.pushnumber(l, target._Value.xMax);
            return true;
        }

        /// <summary>
        /// Setting xMax keeps xMin and changes width: on Rect(0,0,10,10), xMax = 4 leaves x at 0
        /// and width at 4.
        /// </summary>
        static bool Set_xMax(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            target._Value.xMax = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        static bool Get_yMax(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            LuaCoreLib.pushnumber(l, target._Value.yMax);
            return true;
        }

        static bool Set_yMax(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            target._Value.yMax = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        static bool Get_width(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            LuaCoreLib.pushnumber(l, target._Value.width);
            return true;
        }

        static bool Set_width(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            target._Value.width = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        static bool Get_height(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            LuaCoreLib.pushnumber(l, target._Value.height);
            return true;
        }

        static bool Set_height(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Rect>)raw;
            target._Value.height = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        /// <summary>
        /// A stack of five holds x, y, width and height in slots 2 to 5; a stack of two copies a
        /// Rect taken from slot 2; every other count, including three or four, pushes a zeroed
        /// Rect. For example, arguments 1, 2, 3, 4 give gettop 5 and Rect(1,2,3,4).
        /// </summary>
        static bool Call_Ctor(IntPtr l, object target)
        {
            if (LuaCoreLib.gettop(l) == 5)
            {
                float x = (float)LuaCoreLib.tonumber(l, 2);
                float y = (float)LuaCoreLib.tonumber(l, 3);
                float width = (float)LuaCoreLib.tonumber(l, 4);
                float height = (float)LuaCoreLib.tonumber(l, 5);
                Rect retVal = new Rect(x, y, width, height);
                LuaTransHelper.PushLua(l, retVal);
            }
            else if (LuaCoreLib.gettop(l) == 2)
            {
                // UnwrapDynamic converts whatever Lua value sits in slot 2 into a Rect before the
                // copy constructor runs.
                Rect source = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<Rect>();
                Rect retVal = new Rect(source);
                LuaTransHelper.PushLua(l, retVal);
            }
            else
            {
                LuaTransHelper.PushLua(l, new Rect());
            }
            // Each branch pushes exactly one Rect, which is the result the script receives.
            return true;
        }

        /// <summary>
        /// Supplies the container object that the getters and setters above cast raw to and mutate.
        /// </summary>
        public ValueTypeContainer CreateContainer()
        {
            return new ValueTypeContainer<UnityEngine.Rect>();
        }
    }

    private class LuaPropertyPrecompiled_UnityEngine_Color : LuaPropertyPrecompiledBase, ILuaValueTypePrecompiled
    {
        public LuaPropertyPrecompiled_UnityEngine_Color()
        {
            PropertyInfos["r"] = new PropertyInfo() { Get = Get_r, Set = Set_r };
            PropertyInfos["g"] = new PropertyInfo() { Get = Get_g, Set = Set_g };
            PropertyInfos["b"] = new PropertyInfo() { Get = Get_b, Set = Set_b };
            PropertyInfos["a"] = new PropertyInfo() { Get = Get_a, Set = Set_a };
            // white and black have no Set delegate, so they are read-only for scripts; their
            // getters ignore raw and push a fresh Color, so changing the returned value never
            // alters the constant.
            PropertyInfos["white"] = new PropertyInfo() { Get = Get_white };
            PropertyInfos["black"] = new PropertyInfo() { Get = Get_black };
            MethodInfos[string.Empty] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_Ctor };
        }

        protected override Type BindingType
        {
            get
            {
                return typeof(Color);
            }
        }

        /// <summary>
        /// Same container contract as the Rect getters: raw must be a
        /// ValueTypeContainer&lt;Color&gt;.
        /// </summary>
        static bool Get_r(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Color>)raw;
            LuaCoreLib.pushnumber(l, target._Value.r);
            return true;
        }

        /// <summary>
        /// Channel values are stored as given after narrowing to float; nothing clamps them to
        /// 0..1.
        /// </summary>
        static bool Set_r(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Color>)raw;
            target._Value.r = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        static bool Get_g(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Color>)raw;
            LuaCoreLib.pushnumber(l, target._Value.g);
            return true;
        }

        static bool Set_g(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Color>)raw;
            target._Value.g = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        static bool Get_b(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Color>)raw;
            LuaCoreLib.pushnumber(l, target._Value.b);
            return true;
        }

        static bool Set_b(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Color>)raw;
            target._Value.b = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        static bool Get_a(IntPtr l, object raw, string key)
        {
            var target = (ValueTypeContainer<Color>)raw;
            LuaCoreLib.pushnumber(l, target._Value.a);
            return true;
        }

        static bool Set_a(IntPtr l, object raw, string key, int valindex)
        {
            var target = (ValueTypeContainer<Color>)raw;
            target._Value.a = (float)LuaCoreLib.tonumber(l, valindex);
            return true;
        }

        static bool Get_white(IntPtr l, object raw, string key)
        {
            Color c = Color.white;
            LuaTransHelper.PushLua(l, c);
            return true;
        }

        static bool Get_black(IntPtr l, object raw, string key)
        {
            Color c = Color.black;
            LuaTransHelper.PushLua(l, c);
            return true;
        }

        /// <summary>
        /// Five slots give r, g, b, a; four give r, g, b, and Unity then sets alpha to 1, so
        /// arguments 1, 0, 0 make opaque red. Any other count pushes new Color(), which is all
        /// zeros, including alpha, so it is transparent black.
        /// </summary>
        static bool Call_Ctor(IntPtr l, object target)
        {
            if (LuaCoreLib.gettop(l) == 5)
            {
                float r = (float)LuaCoreLib.tonumber(l, 2);
                float g = (float)LuaCoreLib.tonumber(l, 3);
                float b = (float)LuaCoreLib.tonumber(l, 4);
                float a = (float)LuaCoreLib.tonumber(l, 5);
                Color retVal = new Color(r, g, b, a);
                LuaTransHelper.PushLua(l, retVal);
            }
            else if (LuaCoreLib.gettop(l) == 4)
            {
                float r = (float)LuaCoreLib.tonumber(l, 2);
                float g = (float)LuaCoreLib.tonumber(l, 3);
                float b = (float)LuaCoreLib.tonumber(l, 4);
                Color retVal = new Color(r, g, b);
                LuaTransHelper.PushLua(l, retVal);
            }
            else
            {
                LuaTransHelper.PushLua(l, new Color());
            }
            return true;
        }

        /// <summary>
        /// Gives the empty Color container that the channel getters and setters operate on.
        /// </summary>
        public ValueTypeContainer CreateContainer()
        {
            return new ValueTypeContainer<UnityEngine.Color>();
        }
    }

    /// <summary>
    /// The base Behaviour binding's constructor runs first, so this class only adds Play to the
    /// tables that constructor fills.
    /// </summary>
    private class LuaPropertyPrecompiled_UnityEngine_Animator : LuaPropertyPrecompiled_UnityEngine_Behaviour
    {
        public LuaPropertyPrecompiled_UnityEngine_Animator()
        {
            MethodInfos["Play"] = new LuaMethodPrecompiledCoreBase() { CallFunc = Call_Play };
        }

        protected override Type BindingType
        {
            get
            {
                return typeof(Animator);
            }
        }

        /// <summary>
        /// target is cast to Animator directly, so a non-Animator target throws. gettop 4 selects
        /// (state, layer, normalizedTime), gettop 3 selects (state, layer), and any other count
        /// uses only slot 2. Within each, a number in slot 2 picks the hash overload and anything
        /// else is unwrapped as a state name: arguments "Run", 0, 0.5 give gettop 4 and Play("Run",
        /// 0, 0.5f).
        /// </summary>
        static bool Call_Play(IntPtr l, object target)
        {
            Animator _this = (Animator)target;
            if (LuaCoreLib.gettop(l) == 4)
            {
                if (LuaTransHelper.IsNumber(l, 2))
                {
                    // The double is truncated to int, and an int hash such as one from
                    // Animator.StringToHash round-trips through a Lua double exactly.
                    int stateNameHash = (int)LuaCoreLib.tonumber(l, 2);
                    int layer = (int)LuaCoreLib.tonumber(l, 3);
                    float normalizedTime = (float)LuaCoreLib.tonumber(l, 4);
                    _this.Play(stateNameHash, layer, normalizedTime);
                }
                else
                {
                    // A non-number in slot 2 is unwrapped as a string, and it reaches Play
                    // unchecked.
                    string stateName = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<string>();
                    int layer = (int)LuaCoreLib.tonumber(l, 3);
                    float normalizedTime = (float)LuaCoreLib.tonumber(l, 4);
                    _this.Play(stateName, layer, normalizedTime);
                }
            }
            else if (LuaCoreLib.gettop(l) == 3)
            {
                if (LuaTransHelper.IsNumber(l, 2))
                {
                    int stateNameHash = (int)LuaCoreLib.tonumber(l, 2);
                    int layer = (int)LuaCoreLib.tonumber(l, 3);
                    _this.Play(stateNameHash, layer);
                }
                else
                {
                    string stateName = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<string>();
                    int layer = (int)LuaCoreLib.tonumber(l, 3);
                    _this.Play(stateName, layer);
                }
            }
            else
            {
                // This fallback also runs for counts other than 2; it reads only slot 2, and with
                // gettop 1 it reads an empty slot.
                if (LuaTransHelper.IsNumber(l, 2))
                {
                    int stateNameHash = (int)LuaCoreLib.tonumber(l, 2);
                    _this.Play(stateNameHash);
                }
                else
                {
                    string stateName = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<string>();
                    _this.Play(stateName);
                }
            }
            // Play returns nothing, so unlike the constructors this handler pushes no value before
            // returning true.
            return true;
        }
    }

    private partial class LuaPropertyPrecompiled_UnityEngine_Camera : LuaPropertyPrecompiled_UnityEngine_Behaviour
    {
    }
}
