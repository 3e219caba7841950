/// <summary>
/// Pairs a wave number with the curse names given for it; curses holds the passed array itself.
/// </summary>
public class WorldCurseWaveDifficultyLevel
{
    // Properties

    public int wave { get; private set; }
    public string[] curses { get; private set; }

    // Constructor

    public WorldCurseWaveDifficultyLevel(int wave, params string[] curses)
    {
        this.wave = wave;
        this.curses = curses;
    }
}
