/// <summary>
/// Holds the GameModel a condition reads, set once in the constructor.
/// </summary>
public class AbstractCondition
{
    // Properties

    public GameModel gameModel { get; private set; }

    // Constructor

    public AbstractCondition(GameModel gameModel)
    {
        this.gameModel = gameModel;
    }
}
