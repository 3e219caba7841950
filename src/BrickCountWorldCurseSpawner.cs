/// <summary>
/// World curse spawner that adds nothing to the stored levels and seed of its base.
/// </summary>
public class BrickCountWorldCurseSpawner : AbstractWorldCurseSpawner
{
    // Constructor

    public BrickCountWorldCurseSpawner(WorldCurseWaveDifficultyLevel[] curseWaveLevels, int seed)
        : base(curseWaveLevels, seed)
    {
    }
}
