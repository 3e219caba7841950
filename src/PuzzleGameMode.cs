/// <summary>
/// Puzzle mode settings: lives, a time, a target height and a starting spell.
/// </summary>
public class PuzzleGameMode : AbstractGameMode
{
    // Fields

    public int lives;
    public float time;
    public float targetHeight;
    public string startSpell;
}
