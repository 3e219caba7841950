/// <summary>
/// Spell container spawner that hands the tower height model, the offset and a fixed -1 to its
/// base, and keeps a target height model for callers to read.
/// </summary>
public class TargetHeightSpellContainerSpawner : SpellContainerSpawner
{
    // Properties

    public DataModelFloat targetHeight { get; private set; }

    // Constructor

    public TargetHeightSpellContainerSpawner(TowerHeightModel towerHeightModel, float offset, DataModelFloat targetHeight)
        : base(towerHeightModel, offset, -1)
    {
        this.targetHeight = targetHeight;
    }
}
