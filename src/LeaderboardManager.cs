/// <summary>
/// Builds a Leaderboard from the current user's own stats. It uses the highest wave for endless
/// survival and the top puzzle score for endless puzzle; any other id gives 0.
/// </summary>
public class LeaderboardManager : Singleton<LeaderboardManager>
{
    // Methods
    public Leaderboard GetLeaderboard(string id)
    {
        GameStats gameStats = MonoBehaviourSingleton<UserManager>.instance.currentUser.gameStats;
        if (id == Singleton<LeaderboardId>.instance.ENDLESS_SURVIVAL)
        {
            return new Leaderboard(gameStats.highestWaveNumber.value);
        }
        if (id == Singleton<LeaderboardId>.instance.ENDLESS_PUZZLE)
        {
            return new Leaderboard(gameStats.highestPuzzleScore.value);
        }
        return new Leaderboard(0);
    }
}
