	/*
	 * Lets Lua call three DOTween shortcut methods by name. Every handler ignores target, reads
	 * the tweened object from stack slot 2 and the other arguments from slot 3 onward, and narrows
	 * Lua numbers to float. DOScale and DOFade choose an overload at call time from the object's
	 * runtime type, the kind of value in slot 3 or the stack size. DOAnchorPosX has one fixed
	 * signature. Each handler pushes the tween that DOTween returns.
	 */
	using Capstones.Dynamic;
	using Capstones.LuaLib;
	using Capstones.LuaWrap;
	using System;

	partial class LuaPrecompiledPropertyHolder
	{
		/// <summary>
		/// Registers methods only, with no properties, and each Lua key is the name of the DOTween
		/// method its entry forwards to.
		/// </summary>
		private class LuaPropertyPrecompiled_DG_Tweening_ShortcutExtensions : LuaPropertyPrecompiledBase
		{
			public LuaPropertyPrecompiled_DG_Tweening_ShortcutExtensions()
			{
				// There is one key per name, so all overloads of a method share one entry and the
				// handler picks among them.
				MethodInfos["DOScale"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_DOScale };
				MethodInfos["DOFade"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_DOFade };
				MethodInfos["DOAnchorPosX"] = new LuaMethodPrecompiledCoreBase { CallFunc = Call_DOAnchorPosX };
			}

			protected override Type BindingType { get { return typeof(global::DG.Tweening.ShortcutExtensions); } }

			/// <summary>
			/// Slot 2 holds the object to tween. The overload is picked by its runtime type and by
			/// whether slot 3 is a number.
			/// </summary>
			private static bool Call_DOScale(IntPtr l, object target)
			{
				// Unwrapped with no target type, so the runtime type stays visible to the is tests
				// below.
				var unwrapped = DynamicHelper.UnwrapDynamic(LuaTransHelper.GetLua(l, 2));
				// An Outline is scaled by a Vector2 read from slot 3, with the duration in slot 4.
				if (unwrapped is global::UnityEngine.UI.Outline)
				{
					var bindingObj = (global::UnityEngine.UI.Outline)unwrapped;
					var scaleFactor = DynamicHelper.UnwrapDynamic<UnityEngine.Vector2>(LuaTransHelper.GetLua(l, 3));
					// tonumber yields a double and the cast narrows it, so a duration of 0.1
					// arrives as the nearest float.
					var duration = (float)LuaCoreLib.tonumber(l, 4);
					var retVal = global::DG.Tweening.ShortcutExtensions.DOScale(bindingObj, scaleFactor, duration);
					LuaTransHelper.PushLua(l, retVal);
				}
				else if (LuaTransHelper.IsNumber(l, 3))
				{
					// The as cast gives null when the object is not a Transform; that null is
					// passed on to DOScale.
					var bindingObj = unwrapped as global::UnityEngine.Transform;
					// A numeric slot 3 selects the float overload, which uses one end value for
					// every axis: DOScale(t, 2, 0.5) targets scale 2 over 0.5 seconds.
					var endValue = (float)LuaCoreLib.tonumber(l, 3);
					var duration = (float)LuaCoreLib.tonumber(l, 4);
					var retVal = global::DG.Tweening.ShortcutExtensions.DOScale(bindingObj, endValue, duration);
					LuaTransHelper.PushLua(l, retVal);
				}
				else
				{
					// Any other slot 3 is unwrapped as a Vector3 end scale for a Transform.
					var bindingObj = unwrapped as global::UnityEngine.Transform;
					// Reached for any slot 3 that is not a number, such as a wrapped Vector3.
					var endValue = DynamicHelper.UnwrapDynamic<UnityEngine.Vector3>(LuaTransHelper.GetLua(l, 3));
					var duration = (float)LuaCoreLib.tonumber(l, 4);
					var retVal = global::DG.Tweening.ShortcutExtensions.DOScale(bindingObj, endValue, duration);
					LuaTransHelper.PushLua(l, retVal);
				}

				return true;
			}
			private static bool Call_DOFade(IntPtr l, object target)
			{
				// The branches are tried in order and the first type test that matches picks the
				// overload.
				var unwrapped = DynamicHelper.UnwrapDynamic(LuaTransHelper.GetLua(l, 2));
				// Each of these six types has an overload that takes the end value and duration
				// from slots 3 and 4; an object that matches none of them falls through to the
				// Material branches.
				if (unwrapped is global::UnityEngine.AudioSource)
				{
					var bindingObj = (global::UnityEngine.AudioSource)unwrapped;
					var endValue = (float)LuaCoreLib.tonumber(l, 3);
					var duration = (float)LuaCoreLib.tonumber(l, 4);
					var retVal = global::DG.Tweening.ShortcutExtensions.DOFade(bindingObj, endValue, duration);
					LuaTransHelper.PushLua(l, retVal);
				}
				else if (unwrapped is global::UnityEngine.CanvasGroup)
				{
					var bindingObj = (global::UnityEngine.CanvasGroup)unwrapped;
					var endValue = (float)LuaCoreLib.tonumber(l, 3);
					var duration = (float)LuaCoreLib.tonumber(l, 4);
					var retVal = global::DG.Tweening.ShortcutExtensions.DOFade(bindingObj, endValue, duration);
					LuaTransHelper.PushLua(l, retVal);
				}
				else if (unwrapped is global::UnityEngine.UI.Graphic)
				{
					var bindingObj = (global::UnityEngine.UI.Graphic)unwrapped;
					var endValue = (float)LuaCoreLib.tonumber(l, 3);
					var duration = (float)LuaCoreLib.tonumber(l, 4);
					var retVal = global::DG.Tweening.ShortcutExtensions.DOFade(bindingObj, endValue, duration);
					LuaTransHelper.PushLua(l, retVal);
				}
				else if (unwrapped is global::UnityEngine.UI.Image)
				{
					var bindingObj = (global::UnityEngine.UI.Image)unwrapped;
					var endValue = (float)LuaCoreLib.tonumber(l, 3);
					var duration = (float)LuaCoreLib.tonumber(l, 4);
					var retVal = global::DG.Tweening.ShortcutExtensions.DOFade(bindingObj, endValue, duration);
					LuaTransHelper.PushLua(l, retVal);
				}
				else if (unwrapped is global::UnityEngine.UI.Outline)
				{
					var bindingObj = (global::UnityEngine.UI.Outline)unwrapped;
					var endValue = (float)LuaCoreLib.tonumber(l, 3);
					var duration = (float)LuaCoreLib.tonumber(l, 4);
					var retVal = global::DG.Tweening.ShortcutExtensions.DOFade(bindingObj, endValue, duration);
					LuaTransHelper.PushLua(l, retVal);
				}
				else if (unwrapped is global::UnityEngine.UI.Text)
				{
					var bindingObj = (global::UnityEngine.UI.Text)unwrapped;
					var endValue = (float)LuaCoreLib.tonumber(l, 3);
					var duration = (float)LuaCoreLib.tonumber(l, 4);
					var retVal = global::DG.Tweening.ShortcutExtensions.DOFade(bindingObj, endValue, duration);
					LuaTransHelper.PushLua(l, retVal);
				}
				else if (LuaCoreLib.gettop(l) == 5)
				{
					// gettop counts every stack slot, slot 1 included, so exactly five values
					// means the call also names a shader property: slot 4 is that name and slot 5
					// the duration.
					var bindingObj = unwrapped as global::UnityEngine.Material;
					var endValue = (float)LuaCoreLib.tonumber(l, 3);
					var property = DynamicHelper.UnwrapDynamic<System.String>(LuaTransHelper.GetLua(l, 4));
					var duration = (float)LuaCoreLib.tonumber(l, 5);
					var retVal = global::DG.Tweening.ShortcutExtensions.DOFade(bindingObj, endValue, property, duration);
					LuaTransHelper.PushLua(l, retVal);
				}
				else
				{
					// With any other stack size the object is cast to Material, giving null if it
					// is not one, and the overload without a property name is called.
					var bindingObj = unwrapped as global::UnityEngine.Material;
					var endValue = (float)LuaCoreLib.tonumber(l, 3);
					var duration = (float)LuaCoreLib.tonumber(l, 4);
					var retVal = global::DG.Tweening.ShortcutExtensions.DOFade(bindingObj, endValue, duration);
					LuaTransHelper.PushLua(l, retVal);
				}

				return true;
			}
			/// <summary>
			/// Slot 5 is read with toboolean, so leaving it out passes false for snapping.
			/// </summary>
			private static bool Call_DOAnchorPosX(IntPtr l, object target)
			{
				// Unlike DOScale and DOFade, slot 2 is unwrapped straight to RectTransform with no
				// type test.
				var bindingObj = DynamicHelper.UnwrapDynamic<global::UnityEngine.RectTransform>(LuaTransHelper.GetLua(l, 2));
				var endValue = (float)LuaCoreLib.tonumber(l, 3);
				var duration = (float)LuaCoreLib.tonumber(l, 4);
				var snapping = LuaCoreLib.toboolean(l, 5);
				// The returned tween is pushed so the script receives it as the call's result.
				var retVal = global::DG.Tweening.ShortcutExtensions.DOAnchorPosX(bindingObj, endValue, duration, snapping);
				LuaTransHelper.PushLua(l, retVal);
				return true;
			}
		}
	}
