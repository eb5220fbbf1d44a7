/*
 * Runs LuaHubClient.Init during BeforeInit, right after the base StartupAsset's own BeforeInit
 * work.
 */
using Capstones.LuaLib;

/// <summary>
/// StartupAsset
/// 生成一个脚本继承StartupAsset放到场景startup物体上
/// </summary>
public class ClientStartupAsset : StartupAsset
{
    public override void BeforeInit()
    {
        base.BeforeInit();
        LuaHubClient.Init();
    }
}
