/// <summary>
/// Creates a plain AbstractCondition over the given model; subclasses override it to create others.
/// </summary>
public class AbstractConditionFactory
{
    // Methods

    public virtual AbstractCondition CreateCondition(GameModel gameModel)
    {
        return new AbstractCondition(gameModel);
    }
}
