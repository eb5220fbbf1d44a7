	/*
	 * Gives Lua access to the ScrollRectExSameSize component, on top of the Behaviour bindings it
	 * inherits, and to the constants of its nested Direction enum. The component's Direction entry
	 * yields the enum type itself, which lets Lua reach the second binding class, whose read-only
	 * entries push Horizontal and Vertical.
	 */
	using Capstones.LuaWrap;
	using System;

	partial class LuaPrecompiledPropertyHolder
	{
		private class LuaPropertyPrecompiled_ScrollRectExSameSize : LuaPropertyPrecompiled_UnityEngine_Behaviour
		{
			public LuaPropertyPrecompiled_ScrollRectExSameSize()
			{
				PropertyInfos["Direction"] = new PropertyInfo { Get = Get_Direction, Set = null };
			}

			protected override Type BindingType { get { return typeof(global::ScrollRectExSameSize); } }

			private static bool Get_Direction(IntPtr l, object raw, string key)
			{
				// This pushes a Type rather than an instance value, so the bound object is never
				// read.
				var value = typeof(global::ScrollRectExSameSize.Direction);
				LuaTransHelper.PushLua(l, value);
				return true;
			}
		}

		private class LuaPropertyPrecompiled_ScrollRectExSameSize_Direction : LuaPropertyPrecompiledBase
		{
			public LuaPropertyPrecompiled_ScrollRectExSameSize_Direction()
			{
				PropertyInfos["Horizontal"] = new PropertyInfo { Get = Get_Horizontal, Set = null };
				PropertyInfos["Vertical"] = new PropertyInfo { Get = Get_Vertical, Set = null };
			}

			protected override Type BindingType { get { return typeof(global::ScrollRectExSameSize.Direction); } }

			private static bool Get_Horizontal(IntPtr l, object raw, string key)
			{
				var value = global::ScrollRectExSameSize.Direction.Horizontal;
				// Casting to object boxes the enum value before it is pushed.
				LuaTransHelper.PushLua(l, (object)value);
				return true;
			}
			private static bool Get_Vertical(IntPtr l, object raw, string key)
			{
				var value = global::ScrollRectExSameSize.Direction.Vertical;
				LuaTransHelper.PushLua(l, (object)value);
				return true;
			}
		}
	}
