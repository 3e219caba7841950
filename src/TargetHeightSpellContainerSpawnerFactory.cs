/// <summary>
/// Creates spawners driven by the target height model. It passes 0 where the base factory passes
/// its scaled offset, so player count has no effect.
/// </summary>
public class TargetHeightSpellContainerSpawnerFactory : SpellContainerSpawnerFactory
{
	// Constructor

	public TargetHeightSpellContainerSpawnerFactory()
		: base(OFFSET, -1, EXTRA_PERCENTAGE_PER_PLAYER)
	{}

	// Methods

	// Virtual
	public override SpellContainerSpawner CreateSpellContainerSpawner(TowerHeightModel towerHeightModel, int playerCount, DataModelFloat targetHeight)
	{
		return new TargetHeightSpellContainerSpawner(towerHeightModel, 0, targetHeight);
	}
}
