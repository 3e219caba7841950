/// <summary>
/// Describes a game mode by its type and the world model it belongs to.
/// </summary>
public class GameModeModel
{
    // Fields
    public string type { get; private set; }
    public GameWorldModel parentWorld { get; private set; }

    // Constructor
    public GameModeModel(string type, GameWorldModel parentWorld)
    {
        this.type = type;
        this.parentWorld = parentWorld;
    }
}
