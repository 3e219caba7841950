/// <summary>
/// Spell container spawner that also carries a drop speed and a move-down delay. It passes -1 as
/// maxSpawnCount to the base, so its spawn count is uncapped.
/// </summary>
public class MoveDownSpellContainerSpawner : SpellContainerSpawner
{
    // Properties

    public float dropSpeed { get; private set; }
    public float moveDownDelay { get; private set; }

    // Constructor

    public MoveDownSpellContainerSpawner(TowerHeightModel towerHeightModel, float dropSpeed, float moveDownDelay, float offset)
        : base(towerHeightModel, offset, -1)
    {
        this.dropSpeed = dropSpeed;
        this.moveDownDelay = moveDownDelay;
    }
}
