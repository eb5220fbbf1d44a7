// Stand-in for the Unity engine (not the real engine): Resources and AsyncOperation. Assets are not unloaded.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction { }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
