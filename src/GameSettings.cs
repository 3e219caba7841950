/// <summary>
/// Fixed game values for brick spawn offset and maximum tower height on screen.
/// </summary>
public class GameSettings
{
    // Fields

    public readonly float brickSpawnOffset = 4f;
    public readonly float maxTowerInScreen = 30f;
}
