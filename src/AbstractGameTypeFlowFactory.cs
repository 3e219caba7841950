/// <summary>
/// Base factory for game-type flow controllers; returns null unless overridden.
/// </summary>
public abstract class AbstractGameTypeFlowFactory
{
    // Constructor

    public AbstractGameTypeFlowFactory() { }
    // Methods

    public virtual AbstractGameTypeFlowController CreateController(string gameType)
    {
        return null;
    }
}
