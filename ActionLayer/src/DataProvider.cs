/// <summary>
/// State of the live match feed. The feed itself is a game server and is not part of this code, so
/// this is plain state that the host (or a test) sets.
/// </summary>
public static class DataProvider
{
    // Whether the feed is still sending match data.
    public static bool isRunning;
    // Match time of the newest data received.
    public static float latestTime;
}
