/*
 * Exposes members of Unity's UI Text, Transform, RectTransform and UI Image to Lua through static
 * accessor functions. Each binding class constructor registers these functions by their
 * Lua-visible name in the inherited PropertyInfos and MethodInfos tables. Getters read the Unity
 * member from the cast target and push the result onto the Lua stack. Setters read the value at
 * valindex, unwrap it to the member's type and assign it, while method callers read their
 * arguments from stack slot 2 upward. Every function shown returns true.
 */
using System;
using UnityEngine;
using Capstones.Dynamic;
using Capstones.LuaWrap;
using Capstones.LuaLib;
public partial class LuaPrecompiledPropertyHolder {
  partial class LuaPropertyPrecompiled_UnityEngine_UI_Text : LuaPropertyPrecompiled_UnityEngine_Behaviour {
    /// <summary>
    /// Reads the new color through LuaUserDataHelper.GetUserData rather than LuaTransHelper.GetLua,
    /// unwrapping that userdata to Color before assigning; Set_sprite and Set_overrideSprite read
    /// their values the same way.
    /// </summary>
    static bool Set_color(IntPtr l, object raw, string key, int valindex) {
      UnityEngine.UI.Text self = (UnityEngine.UI.Text)raw;
      UnityEngine.Color rval = DynamicHelper.UnwrapDynamic<UnityEngine.Color>(LuaUserDataHelper.GetUserData(l, valindex));
      self.color = rval;
      return true;
    }
    /// <summary>
    /// Read-only layout query: the float is pushed as a plain Lua number, with nothing wrapped, so
    /// Lua receives an ordinary number value.
    /// </summary>
    static bool Get_preferredWidth(IntPtr l, object raw, string key) {
      UnityEngine.UI.Text self = (UnityEngine.UI.Text)raw;
      float result = self.preferredWidth;
      LuaCoreLib.pushnumber(l, result);
      return true;
    }
    static bool Get_preferredHeight(IntPtr l, object raw, string key) {
      UnityEngine.UI.Text self = (UnityEngine.UI.Text)raw;
      float result = self.preferredHeight;
      LuaCoreLib.pushnumber(l, result);
      return true;
    }
  }
  /// <summary>
  /// Binding for Transform, built on the Component binding; RectTransform's binding derives from it
  /// and so starts with all of these entries.
  /// </summary>
  class LuaPropertyPrecompiled_UnityEngine_Transform : LuaPropertyPrecompiled_UnityEngine_Component {
    /// <summary>
    /// Gives the Unity type these accessors apply to; the raw and target objects passed in are cast
    /// straight to Transform.
    /// </summary>
    protected override Type BindingType { get { return typeof(Transform); } }
    /// <summary>
    /// Entries with only a Get, such as childCount and root, have no setter registered, while
    /// method entries carry a CallFunc that reads its own arguments from the stack.
    /// </summary>
    public LuaPropertyPrecompiled_UnityEngine_Transform() {
      PropertyInfos["position"] = new LuaPropertyPrecompiledBase.PropertyInfo() { Get = Get_position, Set = Set_position };
      PropertyInfos["localScale"] = new LuaPropertyPrecompiledBase.PropertyInfo() { Get = Get_localScale, Set = Set_localScale };
      PropertyInfos["localRotation"] = new LuaPropertyPrecompiledBase.PropertyInfo() { Get = Get_localRotation, Set = Set_localRotation };
      PropertyInfos["childCount"] = new LuaPropertyPrecompiledBase.PropertyInfo() { Get = Get_childCount };
      PropertyInfos["root"] = new LuaPropertyPrecompiledBase.PropertyInfo() { Get = Get_root };
      MethodInfos["SetParent"] = new LuaPropertyPrecompiledBase.LuaMethodPrecompiledCoreBase() { CallFunc = Call_SetParent };
      MethodInfos["GetChild"] = new LuaPropertyPrecompiledBase.LuaMethodPrecompiledCoreBase() { CallFunc = Call_GetChild };
      MethodInfos["GetSiblingIndex"] = new LuaPropertyPrecompiledBase.LuaMethodPrecompiledCoreBase() { CallFunc = Call_GetSiblingIndex };
      MethodInfos["SetSiblingIndex"] = new LuaPropertyPrecompiledBase.LuaMethodPrecompiledCoreBase() { CallFunc = Call_SetSiblingIndex };
      MethodInfos["Find"] = new LuaPropertyPrecompiledBase.LuaMethodPrecompiledCoreBase() { CallFunc = Call_Find };
      MethodInfos["FindChild"] = new LuaPropertyPrecompiledBase.LuaMethodPrecompiledCoreBase() { CallFunc = Call_FindChild };
      MethodInfos["Rotate"] = new LuaPropertyPrecompiledBase.LuaMethodPrecompiledCoreBase() { CallFunc = Call_Rotate };
    }
    /// <summary>
    /// Vector3 values go back through LuaTransHelper.PushLua rather than pushnumber, so a Lua
    /// caller receives the vector as one value, not three numbers.
    /// </summary>
    static bool Get_position(IntPtr l, object raw, string key) {
      Transform self = (Transform)raw;
      Vector3 result = self.position;
      LuaTransHelper.PushLua(l, result);
      return true;
    }
    /// <summary>
    /// The value at valindex goes through LuaTransHelper.GetLua and is then unwrapped to Vector3;
    /// the localScale and localRotation setters follow the same two steps.
    /// </summary>
    static bool Set_position(IntPtr l, object raw, string key, int valindex) {
      Transform self = (Transform)raw;
      Vector3 rval = DynamicHelper.UnwrapDynamic<Vector3>(LuaTransHelper.GetLua(l, valindex));
      self.position = rval;
      return true;
    }
    static bool Get_localScale(IntPtr l, object raw, string key) {
      Transform self = (Transform)raw;
      Vector3 result = self.localScale;
      LuaTransHelper.PushLua(l, result);
      return true;
    }
    static bool Set_localScale(IntPtr l, object raw, string key, int valindex) {
      Transform self = (Transform)raw;
      Vector3 rval = DynamicHelper.UnwrapDynamic<Vector3>(LuaTransHelper.GetLua(l, valindex));
      self.localScale = rval;
      return true;
    }
    static bool Get_localRotation(IntPtr l, object raw, string key) {
      Transform self = (Transform)raw;
      Quaternion result = self.localRotation;
      LuaTransHelper.PushLua(l, result);
      return true;
    }
    static bool Set_localRotation(IntPtr l, object raw, string key, int valindex) {
      Transform self = (Transform)raw;
      Quaternion rval = DynamicHelper.UnwrapDynamic<Quaternion>(LuaTransHelper.GetLua(l, valindex));
      self.localRotation = rval;
      return true;
    }
    /// <summary>
    /// childCount is an Int32 pushed as a Lua number.
    /// </summary>
    static bool Get_childCount(IntPtr l, object raw, string key) {
      Transform self = (Transform)raw;
      Int32 result = self.childCount;
      LuaCoreLib.pushnumber(l, result);
      return true;
    }
    /// <summary>
    /// The root Transform is pushed as an object through PushLua, the same path that GetChild and
    /// Find use for their results.
    /// </summary>
    static bool Get_root(IntPtr l, object raw, string key) {
      Transform self = (Transform)raw;
      Transform result = self.root;
      LuaTransHelper.PushLua(l, result);
      return true;
    }
    /// <summary>
    /// The target arrives as a parameter, so the new parent is read from slot 2. With exactly three
    /// stack values, slot 3 is read as worldPositionStays; any other count falls to the
    /// one-argument overload. For example, t:SetParent(p, false) leaves three values and calls
    /// SetParent(p, false).
    /// </summary>
    static bool Call_SetParent(IntPtr l, object target) {
      Transform _self = (Transform)target;
      Transform p = DynamicHelper.UnwrapDynamic<Transform>(LuaUserDataHelper.GetUserData(l, 2));
      if (LuaCoreLib.gettop(l) == 3) {
        bool worldPositionStays = LuaCoreLib.toboolean(l, 3);
        _self.SetParent(p, worldPositionStays);
      } else {
        _self.SetParent(p);
      }
      return true;
    }
    static bool Call_GetChild(IntPtr l, object target) {
      Transform _self = (Transform)target;
      // tonumber yields a double, and the cast truncates toward zero, so an index of 2.7 from Lua
      // selects child 2.
      Int32 index = (int)LuaCoreLib.tonumber(l, 2);
      Transform result = _self.GetChild(index);
      LuaTransHelper.PushLua(l, result);
      return true;
    }
    static bool Call_GetSiblingIndex(IntPtr l, object target) {
      Transform _self = (Transform)target;
      Int32 result = _self.GetSiblingIndex();
      LuaCoreLib.pushnumber(l, result);
      return true;
    }
    static bool Call_SetSiblingIndex(IntPtr l, object target) {
      Transform _self = (Transform)target;
      // The index is truncated the same way as in GetChild, so 1.9 becomes sibling index 1.
      Int32 index = (int)LuaCoreLib.tonumber(l, 2);
      _self.SetSiblingIndex(index);
      return true;
    }
    static bool Call_Find(IntPtr l, object target) {
      Transform _self = (Transform)target;
      // The name is read with GetLua and unwrapped to String, and the Transform that Find returns
      // is pushed through PushLua.
      String n = DynamicHelper.UnwrapDynamic<String>(LuaTransHelper.GetLua(l, 2));
      Transform result = _self.Find(n);
      LuaTransHelper.PushLua(l, result);
      return true;
    }
    /// <summary>
    /// Registered under a separate Lua name but calls Find with the same argument handling, so
    /// FindChild and Find behave identically from Lua.
    /// </summary>
    static bool Call_FindChild(IntPtr l, object target) {
      Transform _self = (Transform)target;
      String n = DynamicHelper.UnwrapDynamic<String>(LuaTransHelper.GetLua(l, 2));
      Transform result = _self.Find(n);
      LuaTransHelper.PushLua(l, result);
      return true;
    }
    /// <summary>
    /// Chooses a Transform.Rotate overload from the stack count and, where two overloads share a
    /// count, from the type of one slot.
    /// </summary>
    static bool Call_Rotate(IntPtr l, object target) {
      Transform _self = (Transform)target;
      // Five stack values mean three angles in slots 2 to 4 plus a Space in slot 5.
      if (LuaCoreLib.gettop(l) == 5) {
        float xAngle = (float)LuaCoreLib.tonumber(l, 2);
        float yAngle = (float)LuaCoreLib.tonumber(l, 3);
        float zAngle = (float)LuaCoreLib.tonumber(l, 4);
        Space relativeTo = DynamicHelper.UnwrapDynamic<Space>(LuaTransHelper.GetLua(l, 5));
        _self.Rotate(xAngle, yAngle, zAngle, relativeTo);
      } else if (LuaCoreLib.gettop(l) == 4) {
        // With four values, a number in slot 2 means three bare angles; anything else is read as
        // an axis Vector3, an angle and a Space.
        if (LuaTransHelper.IsNumber(l, 2)) {
          float xAngle = (float)LuaCoreLib.tonumber(l, 2);
          float yAngle = (float)LuaCoreLib.tonumber(l, 3);
          float zAngle = (float)LuaCoreLib.tonumber(l, 4);
          _self.Rotate(xAngle, yAngle, zAngle);
        } else {
          Vector3 axis = DynamicHelper.UnwrapDynamic<Vector3>(LuaTransHelper.GetLua(l, 2));
          float angle = (float)LuaCoreLib.tonumber(l, 3);
          Space relativeTo = DynamicHelper.UnwrapDynamic<Space>(LuaTransHelper.GetLua(l, 4));
          _self.Rotate(axis, angle, relativeTo);
        }
      } else if (LuaCoreLib.gettop(l) == 3) {
        // With three values, slot 2 is always read as the axis Vector3, and only slot 3 decides.
        // For example, t:Rotate(v, 90) has a number in slot 3 and calls Rotate(axis, 90), while
        // t:Rotate(v, space) calls Rotate(axis, space).
        if (LuaTransHelper.IsNumber(l, 3)) {
          Vector3 axis = DynamicHelper.UnwrapDynamic<Vector3>(LuaTransHelper.GetLua(l, 2));
          float angle = (float)LuaCoreLib.tonumber(l, 3);
          _self.Rotate(axis, angle);
        } else {
          Vector3 axis = DynamicHelper.UnwrapDynamic<Vector3>(LuaTransHelper.GetLua(l, 2));
          Space relativeTo = DynamicHelper.UnwrapDynamic<Space>(LuaTransHelper.GetLua(l, 3));
          _self.Rotate(axis, relativeTo);
        }
      } else {
        // Any other stack count, including the single-argument call t:Rotate(v), reads slot 2 as a
        // Euler-angle Vector3.
        Vector3 eulers = DynamicHelper.UnwrapDynamic<Vector3>(LuaTransHelper.GetLua(l, 2));
        _self.Rotate(eulers);
      }
      return true;
    }
  }
  /// <summary>
  /// Extends the Transform binding, so all Transform properties and methods stay reachable on a
  /// RectTransform and the entries below are added on top of them.
  /// </summary>
  class LuaPropertyPrecompiled_UnityEngine_RectTransform : LuaPropertyPrecompiled_UnityEngine_Transform {
    protected override Type BindingType { get { return typeof(RectTransform); } }
    public LuaPropertyPrecompiled_UnityEngine_RectTransform() {
      // The Transform constructor runs before this one, so these keys are added after the
      // inherited ones in the same table.
      PropertyInfos["anchoredPosition"] = new LuaPropertyPrecompiledBase.PropertyInfo() { Get = Get_anchoredPosition, Set = Set_anchoredPosition };
      PropertyInfos["sizeDelta"] = new LuaPropertyPrecompiledBase.PropertyInfo() { Get = Get_sizeDelta, Set = Set_sizeDelta };
      // rect has no setter registered, so from Lua it can be read but not assigned.
      PropertyInfos["rect"] = new LuaPropertyPrecompiledBase.PropertyInfo() { Get = Get_rect };
    }
    static bool Get_anchoredPosition(IntPtr l, object raw, string key) {
      RectTransform self = (RectTransform)raw;
      Vector2 result = self.anchoredPosition;
      LuaTransHelper.PushLua(l, result);
      return true;
    }
    static bool Set_anchoredPosition(IntPtr l, object raw, string key, int valindex) {
      RectTransform self = (RectTransform)raw;
      // Vector2 values use GetLua and UnwrapDynamic, like the Transform vector setters, not the
      // userdata path used for Text's color.
      Vector2 rval = DynamicHelper.UnwrapDynamic<Vector2>(LuaTransHelper.GetLua(l, valindex));
      self.anchoredPosition = rval;
      return true;
    }
    static bool Get_sizeDelta(IntPtr l, object raw, string key) {
      RectTransform self = (RectTransform)raw;
      Vector2 result = self.sizeDelta;
      LuaTransHelper.PushLua(l, result);
      return true;
    }
    static bool Set_sizeDelta(IntPtr l, object raw, string key, int valindex) {
      RectTransform self = (RectTransform)raw;
      Vector2 rval = DynamicHelper.UnwrapDynamic<Vector2>(LuaTransHelper.GetLua(l, valindex));
      self.sizeDelta = rval;
      return true;
    }
    static bool Get_rect(IntPtr l, object raw, string key) {
      RectTransform self = (RectTransform)raw;
      // The Rect is pushed as one value through PushLua.
      Rect result = self.rect;
      LuaTransHelper.PushLua(l, result);
      return true;
    }
  }
  partial class LuaPropertyPrecompiled_UnityEngine_UI_Image : LuaPropertyPrecompiled_UnityEngine_Behaviour {
    protected override Type BindingType { get { return typeof(UnityEngine.UI.Image); } }
    /// <summary>
    /// Registers three properties, each with both a getter and a setter.
    /// </summary>
    public LuaPropertyPrecompiled_UnityEngine_UI_Image() {
      PropertyInfos["sprite"] = new LuaPropertyPrecompiledBase.PropertyInfo() { Get = Get_sprite, Set = Set_sprite };
      PropertyInfos["overrideSprite"] = new LuaPropertyPrecompiledBase.PropertyInfo() { Get = Get_overrideSprite, Set = Set_overrideSprite };
      PropertyInfos["material"] = new LuaPropertyPrecompiledBase.PropertyInfo() { Get = Get_material, Set = Set_material };
    }
    static bool Get_sprite(IntPtr l, object raw, string key) {
      UnityEngine.UI.Image self = (UnityEngine.UI.Image)raw;
      Sprite result = self.sprite;
      LuaTransHelper.PushLua(l, result);
      return true;
    }
    static bool Set_sprite(IntPtr l, object raw, string key, int valindex) {
      UnityEngine.UI.Image self = (UnityEngine.UI.Image)raw;
      // The sprite is read as userdata at valindex and unwrapped to Sprite before it is assigned.
      Sprite rval = DynamicHelper.UnwrapDynamic<Sprite>(LuaUserDataHelper.GetUserData(l, valindex));
      self.sprite = rval;
      return true;
    }
    static bool Get_overrideSprite(IntPtr l, object raw, string key) {
      UnityEngine.UI.Image self = (UnityEngine.UI.Image)raw;
      // overrideSprite is pushed through PushLua just as sprite is, so from Lua both read the same
      // way.
      Sprite result = self.overrideSprite;
      LuaTransHelper.PushLua(l, result);
      return true;
    }
    static bool Set_overrideSprite(IntPtr l, object raw, string key, int valindex) {
      UnityEngine.UI.Image self = (UnityEngine.UI.Image)raw;
      Sprite rval = DynamicHelper.UnwrapDynamic<Sprite>(LuaUserDataHelper.GetUserData(l, valindex));
      self.overrideSprite = rval;
      return true;
    }
  }
}
