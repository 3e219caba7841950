/// <summary>
/// Base for spell pickers, holding the GameModel they were created for.
/// </summary>
public abstract class AbstractSpellPicker
{
    // Properties

    public GameModel gameModel { get; private set; }

    // Constructor

    public AbstractSpellPicker(GameModel gameModel)
    {
        this.gameModel = gameModel;
    }
}
