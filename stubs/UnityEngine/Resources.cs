// Stand-in for the Unity engine (not the real engine): Resources and AsyncOperation. Assets are not unloaded; the
// operation is done at once.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
