/*
 * Exposes the members of the DOTween enum DG.Tweening.Ease to Lua by name. The constructor fills
 * the inherited PropertyInfos table with getter delegates keyed by member name, and BindingType
 * reports Ease as the CLR type the table describes. Each getter reads one fixed enum constant,
 * pushes it onto the Lua stack through LuaTransHelper.PushLua and returns true. The getters keep
 * no state and read neither the raw object nor the key string, so the result of a lookup depends
 * only on which key was registered to which getter.
 */
using System;
using Capstones.UnityEngineEx;
using Capstones.LuaWrap;
public partial class LuaPrecompiledPropertyHolder
{
	#region DG.Tweening.Ease
	private partial class LuaPropertyPrecompiled_DG_Tweening_Ease: LuaPropertyPrecompiledBase
	{
		/// <summary>
		/// Builds the name-to-getter table when an instance is created. Each entry sets only Get
		/// and leaves the setter unset, so this table offers the Ease members to Lua as values to
		/// read, not to assign.
		/// </summary>
		public LuaPropertyPrecompiled_DG_Tweening_Ease()
		{
			// Each key string is written out to match the Ease member its getter pushes. A lookup
			// of "Flash" therefore yields Ease.Flash. If a key were paired with the wrong getter,
			// Lua would silently receive a different curve under that name.
			PropertyInfos["Flash"] = new PropertyInfo() { Get = Get_Flash };
			PropertyInfos["InBack"] = new PropertyInfo() { Get = Get_InBack };
			PropertyInfos["InBounce"] = new PropertyInfo() { Get = Get_InBounce };
			PropertyInfos["InCirc"] = new PropertyInfo() { Get = Get_InCirc };
			PropertyInfos["InCubic"] = new PropertyInfo() { Get = Get_InCubic };
			PropertyInfos["InElastic"] = new PropertyInfo() { Get = Get_InElastic };
			PropertyInfos["InExpo"] = new PropertyInfo() { Get = Get_InExpo };
			PropertyInfos["InFlash"] = new PropertyInfo() { Get = Get_InFlash };
			PropertyInfos["InOutBack"] = new PropertyInfo() { Get = Get_InOutBack };
			PropertyInfos["InOutBounce"] = new PropertyInfo() { Get = Get_InOutBounce };
			PropertyInfos["InOutCirc"] = new PropertyInfo() { Get = Get_InOutCirc };
			PropertyInfos["InOutCubic"] = new PropertyInfo() { Get = Get_InOutCubic };
			PropertyInfos["InOutElastic"] = new PropertyInfo() { Get = Get_InOutElastic };
			PropertyInfos["InOutExpo"] = new PropertyInfo() { Get = Get_InOutExpo };
			PropertyInfos["InOutFlash"] = new PropertyInfo() { Get = Get_InOutFlash };
			PropertyInfos["InOutQuad"] = new PropertyInfo() { Get = Get_InOutQuad };
			PropertyInfos["InOutQuart"] = new PropertyInfo() { Get = Get_InOutQuart };
			PropertyInfos["InOutQuint"] = new PropertyInfo() { Get = Get_InOutQuint };
			PropertyInfos["InOutSine"] = new PropertyInfo() { Get = Get_InOutSine };
			PropertyInfos["InQuad"] = new PropertyInfo() { Get = Get_InQuad };
			PropertyInfos["InQuart"] = new PropertyInfo() { Get = Get_InQuart };
			PropertyInfos["InQuint"] = new PropertyInfo() { Get = Get_InQuint };
			PropertyInfos["InSine"] = new PropertyInfo() { Get = Get_InSine };
			// Linear is registered in the same way as the curved eases and gets no special
			// handling here.
			PropertyInfos["Linear"] = new PropertyInfo() { Get = Get_Linear };
			PropertyInfos["OutBack"] = new PropertyInfo() { Get = Get_OutBack };
			PropertyInfos["OutBounce"] = new PropertyInfo() { Get = Get_OutBounce };
			PropertyInfos["OutCirc"] = new PropertyInfo() { Get = Get_OutCirc };
			PropertyInfos["OutCubic"] = new PropertyInfo() { Get = Get_OutCubic };
			PropertyInfos["OutElastic"] = new PropertyInfo() { Get = Get_OutElastic };
			PropertyInfos["OutExpo"] = new PropertyInfo() { Get = Get_OutExpo };
			PropertyInfos["OutFlash"] = new PropertyInfo() { Get = Get_OutFlash };
			PropertyInfos["OutQuad"] = new PropertyInfo() { Get = Get_OutQuad };
			PropertyInfos["OutQuart"] = new PropertyInfo() { Get = Get_OutQuart };
			PropertyInfos["OutQuint"] = new PropertyInfo() { Get = Get_OutQuint };
			PropertyInfos["OutSine"] = new PropertyInfo() { Get = Get_OutSine };
			PropertyInfos["Unset"] = new PropertyInfo() { Get = Get_Unset };
		}

		/// <summary>
		/// Tells the base class which CLR type these precompiled properties belong to. It returns
		/// the enum type itself, not an instance, because every entry is a constant with no
		/// receiver.
		/// </summary>
		protected override Type BindingType
		{
			get { return typeof (DG.Tweening.Ease); }
		}

		/// <summary>
		/// All getters follow one shape: take the Lua state pointer l, ignore raw and key, push one
		/// constant and return true. Because raw is never read, looking up Flash gives the same
		/// result whether or not an instance is supplied.
		/// </summary>
		private static bool Get_Flash(IntPtr l, object raw, string key)
		{
			// Declaring value with var gives it the static type Ease, so PushLua receives the enum
			// type rather than a plain integer.
			var value = DG.Tweening.Ease.Flash;
			// Pushes exactly one value onto the stack of state l. Nothing else is pushed or popped
			// here, which leaves the stack one slot higher than on entry.
			LuaTransHelper.PushLua(l, value);
			// Every getter in this class returns true. None of them reports a failed lookup, since
			// each one is reached only through the key it was registered under.
			return true;
		}

		private static bool Get_InBack(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InBack;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InBounce(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InBounce;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InCirc(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InCirc;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InCubic(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InCubic;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InElastic(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InElastic;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InExpo(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InExpo;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InFlash(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InFlash;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		/// <summary>
		/// InOutBack is its own Ease member, not a blend of InBack and OutBack built here. The
		/// getter reads that member directly, as the other InOut getters do.
		/// </summary>
		private static bool Get_InOutBack(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InOutBack;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InOutBounce(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InOutBounce;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InOutCirc(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InOutCirc;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InOutCubic(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InOutCubic;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InOutElastic(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InOutElastic;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InOutExpo(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InOutExpo;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InOutFlash(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InOutFlash;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InOutQuad(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InOutQuad;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InOutQuart(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InOutQuart;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InOutQuint(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InOutQuint;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InOutSine(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InOutSine;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InQuad(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InQuad;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InQuart(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InQuart;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InQuint(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InQuint;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_InSine(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.InSine;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		/// <summary>
		/// Like the rest, this getter reads no argument, so a lookup of Linear returns the same
		/// constant whatever raw object or key string comes with it.
		/// </summary>
		private static bool Get_Linear(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.Linear;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		/// <summary>
		/// The Out variants are separate members from their In counterparts. Registering OutBack
		/// under "InBack" by mistake would push the wrong curve without any error.
		/// </summary>
		private static bool Get_OutBack(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.OutBack;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_OutBounce(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.OutBounce;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_OutCirc(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.OutCirc;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_OutCubic(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.OutCubic;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_OutElastic(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.OutElastic;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_OutExpo(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.OutExpo;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_OutFlash(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.OutFlash;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_OutQuad(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.OutQuad;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		private static bool Get_OutQuart(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.OutQuart;
			LuaTransHelper.PushLua(l, value);
			return true;
		}

		/// <summary>
		/// Being static, this getter needs no instance of the class. The delegate created in the
		/// constructor only refers to the method, so every lookup of OutQuint goes through the same
		/// code path.
		/// </summary>
		private static bool Get_OutQuint(IntPtr l, object raw, string key)
		{
			var value = DG.Tweening.Ease.OutQuint;
			LuaTransHelper.PushLua(l, value);
			return true;
		}


	}
	#endregion

}
