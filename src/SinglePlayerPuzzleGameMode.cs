/// <summary>
/// Puzzle mode settings: a target brick count, a target height and lives.
/// </summary>
public class SinglePlayerPuzzleGameMode : AbstractGameMode
{
    // Fields

    public int targetBrickCount;
    public float targetHeight;
    public int lives;
}
