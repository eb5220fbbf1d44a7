using Capstones.LuaExt;

/// <summary>
/// Tells the match UI in Lua about touch shooting: each method raises the Lua event of its own name.
/// </summary>
public static class MatchUIDataLuaBridge
{
    /// <summary>
    /// onTimeout is handed to Lua as it is; the UI calls it when the player ran out of time to swipe.
    /// </summary>
    public static void OnTouchShootActivated(System.Action onTimeout)
    {
        LuaEvent.TrigClrEvent("OnTouchShootActivated", onTimeout);
    }

    public static void OnTouchShootDeactivated()
    {
        LuaEvent.TrigClrEvent("OnTouchShootDeactivated");
    }

    public static void OnManualOperateDeactivated()
    {
        LuaEvent.TrigClrEvent("OnManualOperateDeactivated");
    }

    public static void OnManualOperateEnd()
    {
        LuaEvent.TrigClrEvent("OnManualOperateEnd");
    }
}
