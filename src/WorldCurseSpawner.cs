/// <summary>
/// Curse spawner that passes the wave levels and seed to AbstractWorldCurseSpawner and keeps
/// timeMin and timeMax for callers to read.
/// </summary>
public class WorldCurseSpawner : AbstractWorldCurseSpawner
{
    // Properties

    public int timeMin { get; private set; }
    public int timeMax { get; private set; }

    // Constructor

    public WorldCurseSpawner(WorldCurseWaveDifficultyLevel[] curseWaveLevels, int timeMin, int timeMax, int seed)
        : base(curseWaveLevels, seed)
    {
        this.timeMin = timeMin;
        this.timeMax = timeMax;
    }
}
