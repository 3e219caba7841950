/// <summary>
/// Base for world curse spawners that stores the wave difficulty levels and a seed, both fixed at
/// construction.
/// </summary>
public abstract class AbstractWorldCurseSpawner
{
    // Properties

    public WorldCurseWaveDifficultyLevel[] curseWaveLevels { get; private set; }
    public int seed { get; private set; }

    // Constructor

    public AbstractWorldCurseSpawner(WorldCurseWaveDifficultyLevel[] curseWaveLevels, int seed)
    {
        this.curseWaveLevels = curseWaveLevels;
        this.seed = seed;
    }
}
