/// <summary>
/// Holds one player's rank, fixed at construction.
/// </summary>
public class PlayerMatchResult
{
    // Fields
    public int rank { get; private set; }

    // Constructor
    public PlayerMatchResult(int rank)
    {
        this.rank = rank;
    }
}
