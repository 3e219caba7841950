/// <summary>
/// Holds a tower height model, an offset and a spawn cap, all fixed at construction;
/// MoveDownSpellContainerSpawner passes the uncapped value.
/// </summary>
public class SpellContainerSpawner
{
    // Properties

    public TowerHeightModel towerHeightModel { get; private set; }
    public float offset { get; private set; }
    // -1 means no limit.
    public int maxSpawnCount { get; private set; }

    // Constructor

    public SpellContainerSpawner(TowerHeightModel towerHeightModel, float offset, int maxSpawnCount)
    {
        this.towerHeightModel = towerHeightModel;
        this.offset = offset;
        this.maxSpawnCount = maxSpawnCount;
    }
}
