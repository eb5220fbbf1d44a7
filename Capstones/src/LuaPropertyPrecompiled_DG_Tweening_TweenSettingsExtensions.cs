	/*
	 * Makes DOTween sequence-building extension methods callable from Lua by name. Because these
	 * methods are static, the target object is ignored and arguments are read starting at stack
	 * slot 2. The returned sequence is pushed back so that calls can be chained from Lua.
	 */
	using Capstones.Dynamic;
	using Capstones.LuaLib;
	using Capstones.LuaWrap;
	using System;

	partial class LuaPrecompiledPropertyHolder
	{
		private partial class LuaPropertyPrecompiled_DG_Tweening_TweenSettingsExtensions : LuaPropertyPrecompiledBase
		{
			public LuaPropertyPrecompiled_DG_Tweening_TweenSettingsExtensions()
			{
				MethodInfos["Append"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_Append };
				MethodInfos["AppendInterval"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_AppendInterval };
				MethodInfos["AppendCallback"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_AppendCallback };
			}

			protected override Type BindingType { get { return typeof(global::DG.Tweening.TweenSettingsExtensions); } }

			private static bool Call_Append(IntPtr l, object target)
			{
				// Slot 2 is the sequence being built and slot 3 is the tweener appended to its
				// end.
				var s = DynamicHelper.UnwrapDynamic<global::DG.Tweening.Sequence>(LuaTransHelper.GetLua(l, 2));
				var t = DynamicHelper.UnwrapDynamic<global::DG.Tweening.Tweener>(LuaTransHelper.GetLua(l, 3));
				var retVal = global::DG.Tweening.TweenSettingsExtensions.Append(s, t);
				LuaTransHelper.PushLua(l, retVal);
				return true;
			}
			private static bool Call_AppendInterval(IntPtr l, object target)
			{
				var s = DynamicHelper.UnwrapDynamic<global::DG.Tweening.Sequence>(LuaTransHelper.GetLua(l, 2));
				// Lua numbers arrive as double and are narrowed to float, the type the interval
				// parameter takes.
				var interval = (float)LuaCoreLib.tonumber(l, 3);
				var retVal = global::DG.Tweening.TweenSettingsExtensions.AppendInterval(s, interval);
				LuaTransHelper.PushLua(l, retVal);
				return true;
			}
		}
	}
