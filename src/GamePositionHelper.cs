/// <summary>
/// Holds one shared height constant for game positioning.
/// </summary>
public static class GamePositionHelper
{
    // Constants

    public const float INVISIBLE_HEIGHT_BORDER = 50f;
}
