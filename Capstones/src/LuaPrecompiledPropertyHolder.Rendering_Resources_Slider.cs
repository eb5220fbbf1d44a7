/*
 * Builds lookup tables that let Lua scripts reach selected Unity and .NET members through fixed
 * static functions. Each nested class's constructor adds entries keyed by the member's Lua name:
 * PropertyInfo entries with Get/Set delegates go into PropertyInfos, and
 * LuaMethodPrecompiledCoreBase entries with a CallFunc go into MethodInfos. BindingType names the
 * CLR type each table describes. Getters cast the raw object, read the member and push the result
 * onto the Lua stack l; setters convert the value found at valindex and assign it. Method callers
 * read arguments from stack index 2 upward, push any return value, and every one of them returns
 * true.
 */
using System;
using Capstones.UnityEngineEx;
using Capstones.Dynamic;
using Capstones.LuaExt;
using Capstones.LuaLib;
using Capstones.LuaWrap;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

public partial class LuaPrecompiledPropertyHolder {
  partial class LuaPropertyPrecompiled_UnityEngine_Camera : 
      LuaPropertyPrecompiled_UnityEngine_Behaviour {
    
    /// <summary>
    /// Both the main property and the Render method are registered. The main entry gets only a Get
    /// delegate because its initializer is empty.
    /// </summary>
    public LuaPropertyPrecompiled_UnityEngine_Camera() {
      {
        var info = new PropertyInfo {
        };
        info.Get = Get_main;
        PropertyInfos["main"] = info;
      }
      {
        var info = new LuaMethodPrecompiledCoreBase();
        info.CallFunc = Call_Render;
        MethodInfos["Render"] = info;
      }
    }
    
    protected override Type BindingType {
      get {
        return typeof(UnityEngine.Camera);
      }
    }

    /// <summary>
    /// raw and key are not used because Camera.main is static. Unity returns null when it finds no
    /// main camera, and that null is pushed as is.
    /// </summary>
    private static bool Get_main(IntPtr l, object raw, string key) {
      var x = UnityEngine.Camera.main;
      LuaTransHelper.PushLua(l, x);
      return true;
    }

    /// <summary>
    /// Render takes no arguments, so nothing past the target is read from the stack.
    /// </summary>
    private static bool Call_Render(IntPtr l, object target) {
      var t = (UnityEngine.Camera)target;
      t.Render();
      return true;
    }
  }
  
  class LuaPropertyPrecompiled_UnityEngine_Renderer : 
      LuaPropertyPrecompiled_UnityEngine_Component {
    
    public LuaPropertyPrecompiled_UnityEngine_Renderer() {
      {
        // Set is given in the initializer and Get is assigned after it, so the one stored entry
        // carries both accessors.
        var info = new PropertyInfo {
          Set = Set_sharedMaterial,
        };
        info.Get = Get_sharedMaterial;
        PropertyInfos["sharedMaterial"] = info;
      }
      {
        var info = new PropertyInfo {
          Set = Set_material,
        };
        info.Get = Get_material;
        PropertyInfos["material"] = info;
      }
      {
        var info = new PropertyInfo {
          Set = Set_materials,
        };
        info.Get = Get_materials;
        PropertyInfos["materials"] = info;
      }
    }
    
    protected override Type BindingType {
      get {
        return typeof(UnityEngine.Renderer);
      }
    }

    private static bool Get_sharedMaterial(IntPtr l, object raw, string key) {
      var t = (UnityEngine.Renderer)raw;
      var x = t.sharedMaterial;
      LuaTransHelper.PushLua(l, x);
      return true;
    }

    /// <summary>
    /// The value at valindex is fetched with GetLua and unwrapped to Material before it is
    /// assigned. sharedMaterial is the asset shared by every renderer that uses it.
    /// </summary>
    private static bool Set_sharedMaterial(IntPtr l, object raw, string key, int valindex) {
      var t = (UnityEngine.Renderer)raw;
      var x = LuaTransHelper.GetLua(l, valindex).UnwrapDynamic<UnityEngine.Material>();
      t.sharedMaterial = x;
      return true;
    }

    /// <summary>
    /// In Unity, reading Renderer.material creates a per-renderer copy of the material, so a Lua
    /// read of this property has that side effect, unlike sharedMaterial.
    /// </summary>
    private static bool Get_material(IntPtr l, object raw, string key) {
      var t = (UnityEngine.Renderer)raw;
      var x = t.material;
      LuaTransHelper.PushLua(l, x);
      return true;
    }

    private static bool Set_material(IntPtr l, object raw, string key, int valindex) {
      var t = (UnityEngine.Renderer)raw;
      var x = LuaTransHelper.GetLua(l, valindex).UnwrapDynamic<UnityEngine.Material>();
      t.material = x;
      return true;
    }

    /// <summary>
    /// Renderer.materials hands back an array, and Lua gets that array. A Lua script that changes
    /// its elements has to write it back through Set_materials for the renderer to see the change.
    /// </summary>
    private static bool Get_materials(IntPtr l, object raw, string key) {
      var t = (UnityEngine.Renderer)raw;
      var x = t.materials;
      LuaTransHelper.PushLua(l, x);
      return true;
    }

    /// <summary>
    /// The Lua value is unwrapped to a Material array as a whole and assigned in one step.
    /// </summary>
    private static bool Set_materials(IntPtr l, object raw, string key, int valindex) {
      var t = (UnityEngine.Renderer)raw;
      var x = LuaTransHelper.GetLua(l, valindex).UnwrapDynamic<UnityEngine.Material[]>();
      t.materials = x;
      return true;
    }
  }

  class LuaPropertyPrecompiled_UnityEngine_MeshRenderer : 
      LuaPropertyPrecompiled_UnityEngine_Renderer {
    
    /// <summary>
    /// The Renderer constructor runs first, so this table holds the material entries it registers,
    /// and this class adds none of its own.
    /// </summary>
    public LuaPropertyPrecompiled_UnityEngine_MeshRenderer() {
    }
    
    protected override Type BindingType {
      get {
        return typeof(UnityEngine.MeshRenderer);
      }
    }
  }

  class LuaPropertyPrecompiled_UnityEngine_SkinnedMeshRenderer : 
      LuaPropertyPrecompiled_UnityEngine_Renderer {
    
    /// <summary>
    /// As with MeshRenderer, only BindingType differs from the Renderer table.
    /// </summary>
    public LuaPropertyPrecompiled_UnityEngine_SkinnedMeshRenderer() {
    }
    
    protected override Type BindingType {
      get {
        return typeof(UnityEngine.SkinnedMeshRenderer);
      }
    }
  }

  class LuaPropertyPrecompiled_UnityEngine_Resources : 
      LuaPropertyPrecompiledBase {
    
    /// <summary>
    /// The base is LuaPropertyPrecompiledBase rather than an Object table, since only the static
    /// UnloadUnusedAssets is exposed here.
    /// </summary>
    public LuaPropertyPrecompiled_UnityEngine_Resources() {
      {
        var info = new LuaMethodPrecompiledCoreBase();
        info.CallFunc = Call_UnloadUnusedAssets;
        MethodInfos["UnloadUnusedAssets"] = info;
      }
    }
    
    protected override Type BindingType {
      get {
        return typeof(UnityEngine.Resources);
      }
    }

    /// <summary>
    /// target is ignored because the call is static. The AsyncOperation that Unity returns is
    /// pushed, so Lua can keep it and poll for completion.
    /// </summary>
    private static bool Call_UnloadUnusedAssets(IntPtr l, object target) {
      var ret = UnityEngine.Resources.UnloadUnusedAssets();
      LuaTransHelper.PushLua(l, ret);
      return true;
    }
  }

  class LuaPropertyPrecompiled_System_GC : 
      LuaPropertyPrecompiledBase {
    
    public LuaPropertyPrecompiled_System_GC() {
      {
        var info = new LuaMethodPrecompiledCoreBase();
        info.CallFunc = Call_Collect;
        MethodInfos["Collect"] = info;
      }
    }
    
    protected override Type BindingType {
      get {
        return typeof(System.GC);
      }
    }

    /// <summary>
    /// The overload is chosen from the stack height, and arguments start at index 2. A top of 3
    /// gives Collect(generation, mode) and a top of 2 gives Collect(generation). Any other height,
    /// including 1 or more than 3, falls through to Collect(). The generation is cut to an int, so
    /// a call with 1.9 collects generation 1.
    /// </summary>
    private static bool Call_Collect(IntPtr l, object target) {
      if (LuaCoreLib.gettop(l) == 3) {
        var x2 = (int)LuaCoreLib.tonumber(l, 2);
        var x3 = LuaTransHelper.GetLua(l, 3).UnwrapDynamic<System.GCCollectionMode>();
        System.GC.Collect(x2, x3);
        return true;
      } else if (LuaCoreLib.gettop(l) == 2) {
        var x2 = (int)LuaCoreLib.tonumber(l, 2);
        System.GC.Collect(x2);
        return true;
      } else {
        System.GC.Collect();
        return true;
      }
    }
  }
  
  class LuaPropertyPrecompiled_UnityEngine_DepthTextureMode : 
      LuaPropertyPrecompiledBase {
    
    /// <summary>
    /// The three enum members are exposed as properties with only a getter, so Lua reads them as
    /// constants.
    /// </summary>
    public LuaPropertyPrecompiled_UnityEngine_DepthTextureMode() {
      {
        var info = new PropertyInfo {
        };
        info.Get = Get_Depth;
        PropertyInfos["Depth"] = info;
      }
      {
        var info = new PropertyInfo {
        };
        info.Get = Get_DepthNormals;
        PropertyInfos["DepthNormals"] = info;
      }
      {
        var info = new PropertyInfo {
        };
        info.Get = Get_None;
        PropertyInfos["None"] = info;
      }
    }
    
    protected override Type BindingType {
      get {
        return typeof(UnityEngine.DepthTextureMode);
      }
    }

    /// <summary>
    /// raw is ignored and the enum value itself is pushed through PushLua.
    /// </summary>
    private static bool Get_Depth(IntPtr l, object raw, string key) {
      var x = UnityEngine.DepthTextureMode.Depth;
      LuaTransHelper.PushLua(l, x);
      return true;
    }

    private static bool Get_DepthNormals(IntPtr l, object raw, string key) {
      var x = UnityEngine.DepthTextureMode.DepthNormals;
      LuaTransHelper.PushLua(l, x);
      return true;
    }

    private static bool Get_None(IntPtr l, object raw, string key) {
      var x = UnityEngine.DepthTextureMode.None;
      LuaTransHelper.PushLua(l, x);
      return true;
    }
  }

  class LuaPropertyPrecompiled_UnityEngine_Shader : 
      LuaPropertyPrecompiled_UnityEngine_Object {
    
    /// <summary>
    /// Find is registered as a method and called without an instance.
    /// </summary>
    public LuaPropertyPrecompiled_UnityEngine_Shader() {
      {
        var info = new LuaMethodPrecompiledCoreBase();
        info.CallFunc = Call_Find;
        MethodInfos["Find"] = info;
      }
    }
    
    protected override Type BindingType {
      get {
        return typeof(UnityEngine.Shader);
      }
    }

    /// <summary>
    /// The shader name is read from index 2 and unwrapped to a string. Unity returns null when no
    /// shader by that name is found, and the result is pushed unchanged.
    /// </summary>
    private static bool Call_Find(IntPtr l, object target) {
      var x0 = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<string>();
      var ret = UnityEngine.Shader.Find(x0);
      LuaTransHelper.PushLua(l, ret);
      return true;
    }
  }

  class LuaPropertyPrecompiled_UnityEngine_Material : 
      LuaPropertyPrecompiled_UnityEngine_Object {
    
    public LuaPropertyPrecompiled_UnityEngine_Material() {
      {
        var info = new LuaMethodPrecompiledCoreBase();
        info.CallFunc = Call_SetColor;
        MethodInfos["SetColor"] = info;
      }
      {
        var info = new LuaMethodPrecompiledCoreBase();
        info.CallFunc = Call_SetTexture;
        MethodInfos["SetTexture"] = info;
      }
      {
        var info = new LuaMethodPrecompiledCoreBase();
        info.CallFunc = Call_SetVector;
        MethodInfos["SetVector"] = info;
      }
      {
        var info = new LuaMethodPrecompiledCoreBase();
        info.CallFunc = Call_SetFloat;
        MethodInfos["SetFloat"] = info;
      }
      {
        var info = new LuaMethodPrecompiledCoreBase();
        info.CallFunc = Call_SetInt;
        MethodInfos["SetInt"] = info;
      }
    }
    
    protected override Type BindingType {
      get {
        return typeof(UnityEngine.Material);
      }
    }

    /// <summary>
    /// The first argument picks the overload: a number at index 2 selects the int property-ID
    /// overload, anything else is unwrapped as a string name. For example, SetColor("_Color", c)
    /// takes the string branch, and SetColor(id, c) takes the int branch with id truncated to an
    /// int.
    /// </summary>
    private static bool Call_SetColor(IntPtr l, object target) {
      var t = (UnityEngine.Material)target;
      if (LuaTransHelper.IsNumber(l, 2)) {
        var x2 = (int)LuaCoreLib.tonumber(l, 2);
        var x3 = LuaTransHelper.GetLua(l, 3).UnwrapDynamic<UnityEngine.Color>();
        t.SetColor(x2, x3);
      } else {
        var x2 = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<System.String>();
        var x3 = LuaTransHelper.GetLua(l, 3).UnwrapDynamic<UnityEngine.Color>();
        t.SetColor(x2, x3);
      }
      return true;
    }

    /// <summary>
    /// Same dispatch as SetColor, except the value at index 3 is unwrapped to a Texture.
    /// </summary>
    private static bool Call_SetTexture(IntPtr l, object target) {
      var t = (UnityEngine.Material)target;
      if (LuaTransHelper.IsNumber(l, 2)) {
        var x2 = (int)LuaCoreLib.tonumber(l, 2);
        var x3 = LuaTransHelper.GetLua(l, 3).UnwrapDynamic<UnityEngine.Texture>();
        t.SetTexture(x2, x3);
      } else {
        var x2 = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<System.String>();
        var x3 = LuaTransHelper.GetLua(l, 3).UnwrapDynamic<UnityEngine.Texture>();
        t.SetTexture(x2, x3);
      }
      return true;
    }

    /// <summary>
    /// Same dispatch, with the value unwrapped to a Vector4.
    /// </summary>
    private static bool Call_SetVector(IntPtr l, object target) {
      var t = (UnityEngine.Material)target;
      if (LuaTransHelper.IsNumber(l, 2)) {
        var x2 = (int)LuaCoreLib.tonumber(l, 2);
        var x3 = LuaTransHelper.GetLua(l, 3).UnwrapDynamic<UnityEngine.Vector4>();
        t.SetVector(x2, x3);
      } else {
        var x2 = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<System.String>();
        var x3 = LuaTransHelper.GetLua(l, 3).UnwrapDynamic<UnityEngine.Vector4>();
        t.SetVector(x2, x3);
      }
      return true;
    }

    /// <summary>
    /// The value at index 3 is read with tonumber and narrowed to float on both branches, rather
    /// than unwrapped.
    /// </summary>
    private static bool Call_SetFloat(IntPtr l, object target) {
      var t = (UnityEngine.Material)target;
      if (LuaTransHelper.IsNumber(l, 2)) {
        var x2 = (int)LuaCoreLib.tonumber(l, 2);
        var x3 = (float)LuaCoreLib.tonumber(l, 3);
        t.SetFloat(x2, x3);
      } else {
        var x2 = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<System.String>();
        var x3 = (float)LuaCoreLib.tonumber(l, 3);
        t.SetFloat(x2, x3);
      }
      return true;
    }

    /// <summary>
    /// Both the ID and the value are cut to int, so SetInt("_Mode", 2.7) stores 2.
    /// </summary>
    private static bool Call_SetInt(IntPtr l, object target) {
      var t = (UnityEngine.Material)target;
      if (LuaTransHelper.IsNumber(l, 2)) {
        var x2 = (int)LuaCoreLib.tonumber(l, 2);
        var x3 = (int)LuaCoreLib.tonumber(l, 3);
        t.SetInt(x2, x3);
      } else {
        var x2 = LuaTransHelper.GetLua(l, 2).UnwrapDynamic<System.String>();
        var x3 = (int)LuaCoreLib.tonumber(l, 3);
        t.SetInt(x2, x3);
      }
      return true;
    }
  }
  
  class LuaPropertyPrecompiled_UnityEngine_UI_Slider : 
      LuaPropertyPrecompiled_UnityEngine_Behaviour {
    
    /// <summary>
    /// onValueChanged gets both accessors in a single entry.
    /// </summary>
    public LuaPropertyPrecompiled_UnityEngine_UI_Slider() {
      {
        var info = new PropertyInfo {
          Set = Set_onValueChanged,
        };
        info.Get = Get_onValueChanged;
        PropertyInfos["onValueChanged"] = info;
      }
    }
    
    protected override Type BindingType {
      get {
        return typeof(UnityEngine.UI.Slider);
      }
    }

    /// <summary>
    /// The slider's own event object is pushed, so listeners added to it from Lua attach to this
    /// slider.
    /// </summary>
    private static bool Get_onValueChanged(IntPtr l, object raw, string key) {
      var t = (UnityEngine.UI.Slider)raw;
      var x = t.onValueChanged;
      LuaTransHelper.PushLua(l, x);
      return true;
    }

    /// <summary>
    /// Unlike the other setters, the new value is taken with LuaUserDataHelper.GetUserData before
    /// it is unwrapped to SliderEvent. Assigning it replaces the slider's whole event object,
    /// together with the listeners held on it.
    /// </summary>
    private static bool Set_onValueChanged(IntPtr l, object raw, string key, int valindex) {
      var t = (UnityEngine.UI.Slider)raw;
      var x = LuaUserDataHelper.GetUserData(l, valindex).UnwrapDynamic<UnityEngine.UI.Slider.SliderEvent>();
      t.onValueChanged = x;
      return true;
    }
  }

  class LuaPropertyPrecompiled_UnityEngine_Light : 
      LuaPropertyPrecompiled_UnityEngine_Behaviour {
    
    public LuaPropertyPrecompiled_UnityEngine_Light() {
      {
        var info = new PropertyInfo {
          Set = Set_intensity,
        };
        info.Get = Get_intensity;
        PropertyInfos["intensity"] = info;
      }
    }
    
    protected override Type BindingType {
      get {
        return typeof(UnityEngine.Light);
      }
    }

    /// <summary>
    /// The float is pushed directly as a Lua number with pushnumber instead of going through
    /// PushLua.
    /// </summary>
    private static bool Get_intensity(IntPtr l, object raw, string key) {
      var t = (UnityEngine.Light)raw;
      var x = t.intensity;
      LuaCoreLib.pushnumber(l, x);
      return true;
    }

    /// <summary>
    /// tonumber reads the value at valindex, which is narrowed to float before it is assigned to
    /// intensity.
    /// </summary>
    private static bool Set_intensity(IntPtr l, object raw, string key, int valindex) {
      var t = (UnityEngine.Light)raw;
      var x = (float)LuaCoreLib.tonumber(l, valindex);
      t.intensity = x;
      return true;
    }
  }
}
