/// <summary>
/// Adds a wind strength range and one DropSpeedControllerFactory per instance; its setter is
/// private, so subclasses tune that factory rather than replace it.
/// </summary>
public abstract class AbstractSinglePlayerGameModeFactory : AbstractGameModeFactory
{
    // Properties

    public float windStrengthMin { get; protected set; }
    public float windStrengthMax { get; protected set; }
    public DropSpeedControllerFactory dropSpeedControllerFactory { get; private set; }

    // Constructor

    public AbstractSinglePlayerGameModeFactory()
    {
        this.dropSpeedControllerFactory = new DropSpeedControllerFactory();
    }
}
