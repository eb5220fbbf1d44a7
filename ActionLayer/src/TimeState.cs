/// <summary>
/// State of the match clock (TimeLine): stopped, running, paused by a freeze, or suspended while the
/// match data runs short.
/// </summary>
public enum TimeState
{
    stop,
    running,
    pause,
    suspend,
}
