using System;

namespace Capstones.LuaLib
{
	public static partial class LuaHubClient
	{
		/// <summary>
		/// Registers the client hubs, so Lua calls on these types take their precompiled entries.
		/// </summary>
		public static void Init()
		{
			var hubs = new LuaHub.TypeHubBase[]
			{
				new TypeHubPrecompiled_PlayerBuilder(),
				new TypeHubPrecompiled_ShadowManager(),
				new TypeHubPrecompiled_ShootLine3D(),
				new TypeHubPrecompiled_TrainFingerTest(),
				new TypeHubPrecompiled_UIExt_VerticesRotate(),
				new TypeHubPrecompiled_UVSpriteAnim(),
				new TypeHubPrecompiled_UnityEngine_UI_GradientText(),
			};
			foreach (var hub in hubs)
			{
				hub.RegPrecompiledStatic();
				LuaHub.RegHub(hub.BindingType, hub);
			}
		}

		/// <summary>
		/// A client object from the Lua stack; null when the value there is of another type.
		/// </summary>
		public static void GetLua<T>(IntPtr l, int index, out T val)
		{
			LuaHub.GetLua(l, index, out val);
		}
	}
}
