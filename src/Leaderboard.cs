/// <summary>
/// Holds a single score, fixed at construction.
/// </summary>
public class Leaderboard
{
    // Fields
    public int score { get; private set; }

    // Constructor
    public Leaderboard(int score)
    {
        this.score = score;
    }
}
