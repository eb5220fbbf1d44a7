using UnityEngine;

// The host's part, as the engine plays it: the scene's startup object with ClientStartupAsset, then frames.
public static class Program
{
    public static void Main(string[] args)
    {
        var startup = new GameObject("startup");
        startup.AddComponent<ClientStartupAsset>().StartupLua = "startup";
        EngineLoop.Run(args.Length > 0 ? int.Parse(args[0]) : 60, 1f / 30f);
    }
}
