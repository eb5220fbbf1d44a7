/// <summary>
/// State of the teams in the match; set from the match logic (Lua).
/// </summary>
public class TeamStateManager
{
    private static TeamStateManager instance;

    // True while a shot is being played out.
    public bool inShooting;

    public static TeamStateManager GetInstance()
    {
        if (instance == null)
        {
            instance = new TeamStateManager();
        }
        return instance;
    }
}
