/*
 * Creates spell container spawners whose spacing offset grows with each player beyond two. An
 * optional spawn cap defaults to -1.
 */
using UnityEngine;

public class SpellContainerSpawnerFactory
{
	// Constants
	public const float OFFSET = 9f;
	public const float EXTRA_PERCENTAGE_PER_PLAYER = 0.25f;

	// Fields

	protected float _offset;
	private int _maxSpawnCount;
	protected float _extraPercentagePerPlayer;

	// Constructor

	public SpellContainerSpawnerFactory(float offset = OFFSET, int maxSpawnCount = -1, float offsetPerExtraPlayer = EXTRA_PERCENTAGE_PER_PLAYER)
	{
		this._offset = offset;
		this._maxSpawnCount = maxSpawnCount;
		this._extraPercentagePerPlayer = offsetPerExtraPlayer;
	}

	// Methods

	public virtual SpellContainerSpawner CreateSpellContainerSpawner(TowerHeightModel towerHeightModel, int playerCount, DataModelFloat targetHeight)
	{
		return new SpellContainerSpawner(towerHeightModel, this._GetIncrementalOffset(playerCount), this._maxSpawnCount);
	}

	// Protected

	protected float _GetIncrementalOffset(int playerCount)
	{
		// Up to two players the offset stays unchanged, and each extra player adds the fraction.
		// With 4 players: 9 * (1 + 2 * 0.25) = 13.5.
		return this._offset * (1 + Mathf.Max(0, playerCount - 2) * this._extraPercentagePerPlayer);
	}
}
