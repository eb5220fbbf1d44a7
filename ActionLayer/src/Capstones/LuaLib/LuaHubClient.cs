/*
 * Registers Lua call paths for chosen members of PlayerBuilder, ShadowManager, ShootLine3D,
 * TrainFingerTest, UIExt.VerticesRotate, UVSpriteAnim and GradientText. Each nested hub lets its
 * base constructor build the member tables for the given type, then swaps selected entries for
 * LuaMetaCallWithPrecompiled objects that keep the existing _Method and add a static CFunction.
 * Static members are swapped in RegPrecompiledStatic instead of the constructor. Each callback
 * reads its arguments from the Lua stack, calls the C# member, and returns the number of values it
 * pushed back. Exceptions are caught inside the callback, logged, and turned into a return of 0.
 */
using System;

namespace Capstones.LuaLib
{
	public static partial class LuaHubClient
	{
		/// <summary>
		/// PlayerBuilder hub: Replace, ReplaceKitNewIllumin and reading gameObject get precompiled
		/// callbacks, while every other member keeps what the base hub registered.
		/// </summary>
		public class TypeHubPrecompiled_PlayerBuilder : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{
			public TypeHubPrecompiled_PlayerBuilder() : this(typeof(global::PlayerBuilder)) {}
			public TypeHubPrecompiled_PlayerBuilder(Type type) : base(type)
			{
				// Each replacement reads the entry the base constructor already built under the
				// same name and carries its _Method over, so base(type) must have registered that
				// name before this line runs.
				_InstanceMethods["Replace"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceMethods["Replace"]._Method, _Precompiled = ___fm_Replace};
				_InstanceMethods["ReplaceKitNewIllumin"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceMethods["ReplaceKitNewIllumin"]._Method, _Precompiled = ___fm_ReplaceKitNewIllumin};
				// Only the read table gets a gameObject entry here; assigning gameObject from Lua
				// is given no precompiled path.
				_InstanceFieldsIndex["gameObject"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceFieldsIndex["gameObject"]._Method, _Precompiled = ___gf_gameObject};
			}
			
			/// <summary>
			/// No static members of PlayerBuilder are swapped, so this override registers nothing.
			/// </summary>
			public override void RegPrecompiledStatic()
			{
				
			}
			
			/// <summary>
			/// MonoPInvokeCallback marks this static method as one whose delegate is handed to
			/// native code, which AOT builds such as IL2CPP need in order to emit a native entry
			/// point.
			/// </summary>
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___mm_Replace(global::System.IntPtr l)
			{
				// Slot 1 holds the PlayerBuilder, as Lua's colon call syntax places it, and slots
				// 2 to 14 supply the thirteen arguments in parameter order; for example the
				// eyelash color comes from slot 7 and the shader name from slot 14.
				try
				{
					global::PlayerBuilder __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					global::UnityEngine.GameObject _body_new;
					LuaHub.GetLua(l, 2, out _body_new);
					global::UnityEngine.Texture _body_detail_new;
					LuaHub.GetLua(l, 3, out _body_detail_new);
					global::UnityEngine.Texture _head_detail_lite_new;
					LuaHub.GetLua(l, 4, out _head_detail_lite_new);
					global::UnityEngine.GameObject _eyelash_new;
					LuaHub.GetLua(l, 5, out _eyelash_new);
					global::UnityEngine.Texture _eyelash_tex_new;
					LuaHub.GetLua(l, 6, out _eyelash_tex_new);
					// Struct arguments are read with ref rather than out, and C# requires a ref
					// variable to be assigned first, hence default(Color) before the read.
					global::UnityEngine.Color _eyelash_color_new = default(global::UnityEngine.Color);
					LuaHub.GetLua(l, 7, ref _eyelash_color_new);
					global::UnityEngine.Texture _face_Base_new;
					LuaHub.GetLua(l, 8, out _face_Base_new);
					global::UnityEngine.GameObject _weapon_new;
					LuaHub.GetLua(l, 9, out _weapon_new);
					float _weapon_Illumi_new;
					LuaHub.GetLua(l, 10, out _weapon_Illumi_new);
					global::UnityEngine.Texture _weapon_Tex_new;
					LuaHub.GetLua(l, 11, out _weapon_Tex_new);
					global::UnityEngine.Texture _body_toon_map_new;
					LuaHub.GetLua(l, 12, out _body_toon_map_new);
					bool _use_custom_bright_morph_new;
					LuaHub.GetLua(l, 13, out _use_custom_bright_morph_new);
					string _new_shader;
					LuaHub.GetLua(l, 14, out _new_shader);
					__csharp_self.Replace(_body_new, _body_detail_new, _head_detail_lite_new, _eyelash_new, _eyelash_tex_new, _eyelash_color_new, _face_Base_new, _weapon_new, _weapon_Illumi_new, _weapon_Tex_new, _body_toon_map_new, _use_custom_bright_morph_new, _new_shader);
					// Replace returns nothing to Lua, so the callback reports 0 pushed values.
					return 0;
				}
				catch(Exception __gen_e1)
				{
					// The exception stays inside the callback instead of leaving through the
					// native call; it is logged and the call ends with no results.
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___mm_ReplaceKitNewIllumin(global::System.IntPtr l)
			{
				// Same layout as Replace: slot 1 is the instance and slots 2 to 14 the thirteen
				// arguments, with the Vector4, Color, Vector3 and Vector2 values read through ref
				// from default starting values.
				try
				{
					global::PlayerBuilder __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					global::UnityEngine.Texture _body_detail_new;
					LuaHub.GetLua(l, 2, out _body_detail_new);
					global::UnityEngine.Texture _head_detail_lite_new;
					LuaHub.GetLua(l, 3, out _head_detail_lite_new);
					global::UnityEngine.Vector4 _body_pos_new = default(global::UnityEngine.Vector4);
					LuaHub.GetLua(l, 4, ref _body_pos_new);
					global::UnityEngine.Texture _eyelash_tex_new;
					LuaHub.GetLua(l, 5, out _eyelash_tex_new);
					global::UnityEngine.Texture _face_base_new;
					LuaHub.GetLua(l, 6, out _face_base_new);
					global::UnityEngine.Color _head_Color_new = default(global::UnityEngine.Color);
					LuaHub.GetLua(l, 7, ref _head_Color_new);
					global::UnityEngine.Color _hair_Color_new = default(global::UnityEngine.Color);
					LuaHub.GetLua(l, 8, ref _hair_Color_new);
					global::UnityEngine.Color _eyelash_color_new = default(global::UnityEngine.Color);
					LuaHub.GetLua(l, 9, ref _eyelash_color_new);
					global::UnityEngine.Vector3 _glow_Color_new = default(global::UnityEngine.Vector3);
					LuaHub.GetLua(l, 10, ref _glow_Color_new);
					global::UnityEngine.Vector3 _HSV_Shift_new = default(global::UnityEngine.Vector3);
					LuaHub.GetLua(l, 11, ref _HSV_Shift_new);
					global::UnityEngine.Vector2 Gray_Param_new = default(global::UnityEngine.Vector2);
					LuaHub.GetLua(l, 12, ref Gray_Param_new);
					global::UnityEngine.Texture _body_toon_map_new;
					LuaHub.GetLua(l, 13, out _body_toon_map_new);
					string _new_shader;
					LuaHub.GetLua(l, 14, out _new_shader);
					__csharp_self.ReplaceKitNewIllumin(_body_detail_new, _head_detail_lite_new, _body_pos_new, _eyelash_tex_new, _face_base_new, _head_Color_new, _hair_Color_new, _eyelash_color_new, _glow_Color_new, _HSV_Shift_new, Gray_Param_new, _body_toon_map_new, _new_shader);
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_gameObject(global::System.IntPtr l)
			{
				// Reads gameObject from the instance in slot 1, pushes it and returns 1, the count
				// of results handed back to Lua.
				try
				{
					global::PlayerBuilder __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					global::UnityEngine.GameObject gen_ret = __csharp_self.gameObject;
					LuaHub.PushLua(l, gen_ret);
					return 1;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					// On failure nothing is pushed and 0 is returned, so this read yields no
					// value.
					return 0;
				}
			}
			
			
			/// <summary>
			/// Each delegate is built once into a static readonly field, so every hub constructed
			/// reuses the same instance and it stays reachable for as long as the type is loaded.
			/// </summary>
			private static readonly LuaCoreLib.CFunction ___fm_Replace = new LuaCoreLib.CFunction(___mm_Replace);
			private static readonly LuaCoreLib.CFunction ___fm_ReplaceKitNewIllumin = new LuaCoreLib.CFunction(___mm_ReplaceKitNewIllumin);
			private static readonly LuaCoreLib.CFunction ___gf_gameObject = new LuaCoreLib.CFunction(___gm_gameObject);
		}
		/// <summary>
		/// ShadowManager hub: the Init and SetShadowIntensity calls, plus both reading and writing
		/// of Camera and enabled, use precompiled callbacks.
		/// </summary>
		public class TypeHubPrecompiled_ShadowManager : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{
			public TypeHubPrecompiled_ShadowManager() : this(typeof(global::ShadowManager)) {}
			public TypeHubPrecompiled_ShadowManager(Type type) : base(type)
			{
				_InstanceMethods["Init"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceMethods["Init"]._Method, _Precompiled = ___fm_Init};
				_InstanceMethods["SetShadowIntensity"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceMethods["SetShadowIntensity"]._Method, _Precompiled = ___fm_SetShadowIntensity};
				_InstanceFieldsIndex["Camera"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceFieldsIndex["Camera"]._Method, _Precompiled = ___gf_Camera};
				// Writes live in the separate NewIndex table; pairing it with the Index entry
				// above makes Camera both readable and assignable through precompiled paths.
				_InstanceFieldsNewIndex["Camera"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceFieldsNewIndex["Camera"]._Method, _Precompiled = ___sf_Camera};
				_InstanceFieldsIndex["enabled"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceFieldsIndex["enabled"]._Method, _Precompiled = ___gf_enabled};
				_InstanceFieldsNewIndex["enabled"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceFieldsNewIndex["enabled"]._Method, _Precompiled = ___sf_enabled};
			}
			
			public override void RegPrecompiledStatic()
			{
				
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___mm_Init(global::System.IntPtr l)
			{
				// Slot 2 carries the quality string and slot 3 the sync flag, both passed straight
				// to Init.
				try
				{
					global::ShadowManager __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					string shaderQualityValue;
					LuaHub.GetLua(l, 2, out shaderQualityValue);
					bool bSyncCall;
					LuaHub.GetLua(l, 3, out bSyncCall);
					__csharp_self.Init(shaderQualityValue, bSyncCall);
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___mm_SetShadowIntensity(global::System.IntPtr l)
			{
				// The intensity float from slot 2 is handed on with no range test here.
				try
				{
					global::ShadowManager __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					float intensity;
					LuaHub.GetLua(l, 2, out intensity);
					__csharp_self.SetShadowIntensity(intensity);
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_Camera(global::System.IntPtr l)
			{
				try
				{
					global::ShadowManager __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					global::UnityEngine.Camera gen_ret = __csharp_self.Camera;
					LuaHub.PushLua(l, gen_ret);
					return 1;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_Camera(global::System.IntPtr l)
			{
				// An assignment from Lua arrives as the instance in slot 1 and the new Camera in
				// slot 2; nothing is pushed back.
				try
				{
					global::ShadowManager __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					global::UnityEngine.Camera _Camera;
					LuaHub.GetLua(l, 2, out _Camera);
					__csharp_self.Camera = _Camera;
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_enabled(global::System.IntPtr l)
			{
				// Reads enabled from the instance and pushes it as the single result.
				try
				{
					global::ShadowManager __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					bool gen_ret = __csharp_self.enabled;
					LuaHub.PushLua(l, gen_ret);
					return 1;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_enabled(global::System.IntPtr l)
			{
				// Stores the boolean from slot 2 into enabled; an assignment yields no values, so
				// 0 is returned.
				try
				{
					global::ShadowManager __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					bool _value;
					LuaHub.GetLua(l, 2, out _value);
					__csharp_self.enabled = _value;
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			
			private static readonly LuaCoreLib.CFunction ___fm_Init = new LuaCoreLib.CFunction(___mm_Init);
			private static readonly LuaCoreLib.CFunction ___fm_SetShadowIntensity = new LuaCoreLib.CFunction(___mm_SetShadowIntensity);
			private static readonly LuaCoreLib.CFunction ___gf_Camera = new LuaCoreLib.CFunction(___gm_Camera);
			private static readonly LuaCoreLib.CFunction ___sf_Camera = new LuaCoreLib.CFunction(___sm_Camera);
			private static readonly LuaCoreLib.CFunction ___gf_enabled = new LuaCoreLib.CFunction(___gm_enabled);
			private static readonly LuaCoreLib.CFunction ___sf_enabled = new LuaCoreLib.CFunction(___sm_enabled);
		}
		/// <summary>
		/// ShootLine3D exposes only a static method, so the constructor swaps nothing and all the
		/// work is in RegPrecompiledStatic.
		/// </summary>
		public class TypeHubPrecompiled_ShootLine3D : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{
			public TypeHubPrecompiled_ShootLine3D() : this(typeof(global::ShootLine3D)) {}
			public TypeHubPrecompiled_ShootLine3D(Type type) : base(type)
			{
			}
			
			public override void RegPrecompiledStatic()
			{
				// Static entries go in the _StaticMethods table, and as with instance entries the
				// base-built entry supplies _Method.
				_StaticMethods["CreateLineMesh"] = new LuaMetaCallWithPrecompiled() {_Method = _StaticMethods["CreateLineMesh"]._Method, _Precompiled = ___sfm_CreateLineMesh};
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___smm_CreateLineMesh(global::System.IntPtr l)
			{
				// With no instance to read, arguments start at slot 1: parent, then the point
				// array in slot 2, resolution in slot 3, the color array in slot 4 and the arc
				// flag in slot 5.
				try
				{
					global::UnityEngine.Transform parent;
					LuaHub.GetLua(l, 1, out parent);
					global::UnityEngine.Vector3[] linePoints;
					// The array reads name their element-array type explicitly through
					// GetLua<T[]>.
					LuaHub.GetLua<global::UnityEngine.Vector3[]>(l, 2, out linePoints);
					int resolution;
					LuaHub.GetLua(l, 3, out resolution);
					global::UnityEngine.Color[] lineColors;
					LuaHub.GetLua<global::UnityEngine.Color[]>(l, 4, out lineColors);
					bool isArcPass;
					LuaHub.GetLua(l, 5, out isArcPass);
					global::ShootLine3D.CreateLineMesh(parent, linePoints, resolution, lineColors, isArcPass);
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			
			private static readonly LuaCoreLib.CFunction ___sfm_CreateLineMesh = new LuaCoreLib.CFunction(___smm_CreateLineMesh);
		}
		/// <summary>
		/// TrainFingerTest hub: the OnTrainTouchShootActivated call plus reading and writing of
		/// ball.
		/// </summary>
		public class TypeHubPrecompiled_TrainFingerTest : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{
			public TypeHubPrecompiled_TrainFingerTest() : this(typeof(global::TrainFingerTest)) {}
			public TypeHubPrecompiled_TrainFingerTest(Type type) : base(type)
			{
				_InstanceMethods["OnTrainTouchShootActivated"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceMethods["OnTrainTouchShootActivated"]._Method, _Precompiled = ___fm_OnTrainTouchShootActivated};
				_InstanceFieldsIndex["ball"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceFieldsIndex["ball"]._Method, _Precompiled = ___gf_ball};
				_InstanceFieldsNewIndex["ball"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceFieldsNewIndex["ball"]._Method, _Precompiled = ___sf_ball};
			}
			
			public override void RegPrecompiledStatic()
			{
				
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___mm_OnTrainTouchShootActivated(global::System.IntPtr l)
			{
				// Slot 2 carries the goal Transform passed to OnTrainTouchShootActivated.
				try
				{
					global::TrainFingerTest __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					global::UnityEngine.Transform goal;
					LuaHub.GetLua(l, 2, out goal);
					__csharp_self.OnTrainTouchShootActivated(goal);
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_ball(global::System.IntPtr l)
			{
				try
				{
					global::TrainFingerTest __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					global::UnityEngine.Transform gen_ret = __csharp_self.ball;
					LuaHub.PushLua(l, gen_ret);
					return 1;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_ball(global::System.IntPtr l)
			{
				// Setter for ball: the Transform in slot 2 replaces the field on the instance in
				// slot 1.
				try
				{
					global::TrainFingerTest __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					global::UnityEngine.Transform _ball;
					LuaHub.GetLua(l, 2, out _ball);
					__csharp_self.ball = _ball;
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			
			private static readonly LuaCoreLib.CFunction ___fm_OnTrainTouchShootActivated = new LuaCoreLib.CFunction(___mm_OnTrainTouchShootActivated);
			private static readonly LuaCoreLib.CFunction ___gf_ball = new LuaCoreLib.CFunction(___gm_ball);
			private static readonly LuaCoreLib.CFunction ___sf_ball = new LuaCoreLib.CFunction(___sm_ball);
		}
		/// <summary>
		/// Built on the BaseMeshEffect hub rather than the MonoBehaviour one; only progress gets
		/// precompiled read and write paths.
		/// </summary>
		public class TypeHubPrecompiled_UIExt_VerticesRotate : LuaHub.TypeHubPrecompiled_UnityEngine_UI_BaseMeshEffect
		{
			public TypeHubPrecompiled_UIExt_VerticesRotate() : this(typeof(UIExt.VerticesRotate)) {}
			public TypeHubPrecompiled_UIExt_VerticesRotate(Type type) : base(type)
			{
				_InstanceFieldsIndex["progress"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceFieldsIndex["progress"]._Method, _Precompiled = ___gf_progress};
				_InstanceFieldsNewIndex["progress"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceFieldsNewIndex["progress"]._Method, _Precompiled = ___sf_progress};
			}
			
			public override void RegPrecompiledStatic()
			{
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___gm_progress(global::System.IntPtr l)
			{
				// Pushes the current progress float as the single result.
				try
				{
					UIExt.VerticesRotate __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					float gen_ret = __csharp_self.progress;
					LuaHub.PushLua(l, gen_ret);
					return 1;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___sm_progress(global::System.IntPtr l)
			{
				// Stores the float from slot 2 into progress, so a Lua assignment such as progress
				// = 0.5 ends with progress at 0.5 and 0 values returned.
				try
				{
					UIExt.VerticesRotate __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					float _value;
					LuaHub.GetLua(l, 2, out _value);
					__csharp_self.progress = _value;
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			private static readonly LuaCoreLib.CFunction ___gf_progress = new LuaCoreLib.CFunction(___gm_progress);
			private static readonly LuaCoreLib.CFunction ___sf_progress = new LuaCoreLib.CFunction(___sm_progress);
		}
		/// <summary>
		/// UVSpriteAnim hub: only its two instance methods are swapped, with no field paths and no
		/// static entries.
		/// </summary>
		public class TypeHubPrecompiled_UVSpriteAnim : LuaHub.TypeHubPrecompiled_UnityEngine_MonoBehaviour
		{
			public TypeHubPrecompiled_UVSpriteAnim() : this(typeof(global::UVSpriteAnim)) {}
			public TypeHubPrecompiled_UVSpriteAnim(Type type) : base(type)
			{
				_InstanceMethods["SetDefaultValue"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceMethods["SetDefaultValue"]._Method, _Precompiled = ___fm_SetDefaultValue};
				_InstanceMethods["PlayCrossAnimation"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceMethods["PlayCrossAnimation"]._Method, _Precompiled = ___fm_PlayCrossAnimation};
			}
			
			public override void RegPrecompiledStatic()
			{
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___mm_SetDefaultValue(global::System.IntPtr l)
			{
				// The index from slot 2 goes to SetDefaultValue with no range test here.
				try
				{
					global::UVSpriteAnim __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					int idx;
					LuaHub.GetLua(l, 2, out idx);
					__csharp_self.SetDefaultValue(idx);
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___mm_PlayCrossAnimation(global::System.IntPtr l)
			{
				try
				{
					global::UVSpriteAnim __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					int idxFrom;
					LuaHub.GetLua(l, 2, out idxFrom);
					int collapseNumber;
					LuaHub.GetLua(l, 3, out collapseNumber);
					float durationTime;
					LuaHub.GetLua(l, 4, out durationTime);
					// The start index, step count and duration go from slots 2 to 4 unchecked; any range
					// rules are left to UVSpriteAnim.
					__csharp_self.PlayCrossAnimation(idxFrom, collapseNumber, durationTime);
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			/// <summary>
			/// One delegate per method, created once; the constructor above links them into
			/// _InstanceMethods.
			/// </summary>
			private static readonly LuaCoreLib.CFunction ___fm_SetDefaultValue = new LuaCoreLib.CFunction(___mm_SetDefaultValue);
			private static readonly LuaCoreLib.CFunction ___fm_PlayCrossAnimation = new LuaCoreLib.CFunction(___mm_PlayCrossAnimation);
		}
		/// <summary>
		/// GradientText hub, also built on the BaseMeshEffect hub, swaps ResetPointColors and
		/// AddPointColors.
		/// </summary>
		public class TypeHubPrecompiled_UnityEngine_UI_GradientText : LuaHub.TypeHubPrecompiled_UnityEngine_UI_BaseMeshEffect
		{
			public TypeHubPrecompiled_UnityEngine_UI_GradientText() : this(typeof(global::UnityEngine.UI.GradientText)) {}
			public TypeHubPrecompiled_UnityEngine_UI_GradientText(Type type) : base(type)
			{
				_InstanceMethods["ResetPointColors"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceMethods["ResetPointColors"]._Method, _Precompiled = ___fm_ResetPointColors};
				_InstanceMethods["AddPointColors"] = new LuaMetaCallWithPrecompiled() {_Method = _InstanceMethods["AddPointColors"]._Method, _Precompiled = ___fm_AddPointColors};
			}
			
			public override void RegPrecompiledStatic()
			{
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___mm_ResetPointColors(global::System.IntPtr l)
			{
				// Slot 2 is the lastCount integer handed to ResetPointColors.
				try
				{
					global::UnityEngine.UI.GradientText __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					int lastCount;
					LuaHub.GetLua(l, 2, out lastCount);
					__csharp_self.ResetPointColors(lastCount);
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			[AOT.MonoPInvokeCallback(typeof(LuaCoreLib.CFunction))]
			private static int ___mm_AddPointColors(global::System.IntPtr l)
			{
				// AddPointColors takes the scale from slot 2 and a Color from slot 3; the Color
				// uses the ref form, so it starts from default before the read.
				try
				{
					global::UnityEngine.UI.GradientText __csharp_self;
					LuaHubClient.GetLua(l, 1, out __csharp_self);
					float scale;
					LuaHub.GetLua(l, 2, out scale);
					global::UnityEngine.Color color = default(global::UnityEngine.Color);
					LuaHub.GetLua(l, 3, ref color);
					__csharp_self.AddPointColors(scale, color);
					return 0;
				}
				catch(Exception __gen_e1)
				{
					LuaHub.LogError(l, __gen_e1);
					return 0;
				}
			}
			
			/// <summary>
			/// Both delegates are kept for the life of the type and reused by each construction of
			/// this hub.
			/// </summary>
			private static readonly LuaCoreLib.CFunction ___fm_ResetPointColors = new LuaCoreLib.CFunction(___mm_ResetPointColors);
			private static readonly LuaCoreLib.CFunction ___fm_AddPointColors = new LuaCoreLib.CFunction(___mm_AddPointColors);
		}
	}
}
