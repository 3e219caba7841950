public class GameTypeAndModeManager : Singleton<GameTypeAndModeManager>
{
    // Methods
    // One medal per mode and difficulty won at least once, plus one for a won cup.
    public int GetMedalCountCurrentUser()
    {
        PlayerStats playerStats = Singleton<SaveDataManager>.instance.GetSaveModel<PlayerStats>("PS");
        int count = playerStats.cupPlayStats.won.value > 0 ? 1 : 0;
        foreach (string mode in PlayerStats.gameModes)
        {
            foreach (string difficulty in PlayerStats.difficulties)
            {
                if (playerStats.GetGamePlayStats(mode, difficulty).won.value > 0)
                {
                    count++;
                }
            }
        }
        return count;
    }

    public int GetNumMedals()
    {
        return PlayerStats.gameModes.Length * PlayerStats.difficulties.Length + 1;
    }
}
