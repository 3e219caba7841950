/// <summary>
/// Describes a game world by its type, fixed at construction.
/// </summary>
public class GameWorldModel
{
    // Fields
    public string type { get; private set; }

    // Constructor
    public GameWorldModel(string type)
    {
        this.type = type;
    }
}
