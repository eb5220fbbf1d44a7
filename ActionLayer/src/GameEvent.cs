using ActionLayer;
using Capstones.LuaExt;
using UnityEngine;

/// <summary>
/// Match input handed on to the match logic in Lua: each method raises the Lua event of its own
/// name with its data.
/// </summary>
public class GameEvent
{
    // True while the player steers the camera by hand instead of swiping a shot; set from Lua.
    public bool inManualOperateTouch;

    public void OnCameraFingerRotate(Vector2 delta)
    {
        LuaEvent.TrigClrEvent("OnCameraFingerRotate", delta);
    }

    public void OnTouchShootComplete(ShootPath path)
    {
        LuaEvent.TrigClrEvent("OnTouchShootComplete", path);
    }

    public void OnTouchShootTimeout(ShootPath path)
    {
        LuaEvent.TrigClrEvent("OnTouchShootTimeout", path);
    }
}
