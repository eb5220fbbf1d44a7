/// <summary>
/// The demo match: a recorded match played back instead of live data.
/// </summary>
public class DemoMatchUtil
{
    private static DemoMatchUtil instance;

    // The demo's recording; whoever starts the demo match sets it.
    public PlayerActionAndFrameHolder holder;

    public static DemoMatchUtil GetInstance()
    {
        if (instance == null)
        {
            instance = new DemoMatchUtil();
        }
        return instance;
    }

    /// <summary>
    /// Match time of the recording's first key frame, where the demo's clock starts.
    /// </summary>
    public float GetSceneStartTime()
    {
        return holder.matchKeyFrameList[0].Time;
    }
}
