/// <summary>
/// Survival mode settings: a total brick count and lives.
/// </summary>
public class SinglePlayerSurvivalGameMode : AbstractGameMode
{
    // Fields

    public int totalBricks;
    public int lives;
}
