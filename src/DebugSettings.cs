/// <summary>
/// Holds two read-only debug flags, both always false.
/// </summary>
public class DebugSettings
{
    // Fields

    public readonly bool unlockDLC = false;
    public readonly bool showEloScore = false;
}
