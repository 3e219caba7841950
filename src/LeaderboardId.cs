/// <summary>
/// String ids of the two endless-mode leaderboards.
/// </summary>
public class LeaderboardId : Singleton<LeaderboardId>
{
    // Fields
    public readonly string ENDLESS_SURVIVAL = "ENDLESS_SURVIVAL";
    public readonly string ENDLESS_PUZZLE = "ENDLESS_PUZZLE";
}
