/// <summary>
/// Drop speed settings: tower height is used by default, and speed per dead player starts at zero.
/// </summary>
public class DropSpeedControllerFactory
{
    // Properties

    public bool useTowerHeight { get; set; }
    public float speedPerDeadPlayer { get; set; }

    // Constructor

    public DropSpeedControllerFactory()
    {
        this.useTowerHeight = true;
    }
}
