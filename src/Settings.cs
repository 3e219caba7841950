/// <summary>
/// Shared debug and game settings objects, each created once when the class is first used.
/// </summary>
public static class Settings
{
    // Fields

    public static readonly DebugSettings debug = new DebugSettings();
    public static readonly GameSettings game = new GameSettings();
}
