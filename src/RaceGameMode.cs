/// <summary>
/// Race mode settings: a target height, plus the delay and speed of its decrease.
/// </summary>
public class RaceGameMode : AbstractGameMode
{
    // Fields

    public float targetHeight;
    public float targetHeightDecreaseDelay;
    public float targetHeightDecreaseSpeed;
}
