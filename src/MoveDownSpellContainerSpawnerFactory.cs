/*
 * Configures spell container spawners that move down. They get a drop speed, a move-down delay and
 * the base offset, and both the delay and the offset scale with the number of players.
 */
using UnityEngine;

public class MoveDownSpellContainerSpawnerFactory : SpellContainerSpawnerFactory
{
	// Constants

	public const float DROP_SPEED = 0.5f;
	public const float INITIAL_MOVE_DELAY = 18f;

	// Fields

	protected float _dropSpeed;
	protected float _moveDownDelay;

	// Constructor

	public MoveDownSpellContainerSpawnerFactory(
		float offsetPerExtraPlayer = 0,
		float dropSpeed = DROP_SPEED,
		float moveDownDelay = INITIAL_MOVE_DELAY,
		float offset = SpellContainerSpawnerFactory.OFFSET)
		: base(offset, 0, offsetPerExtraPlayer)
	{
		this._dropSpeed = dropSpeed;
		this._moveDownDelay = moveDownDelay;
	}

	// Methods

	// Virtual
	public override SpellContainerSpawner CreateSpellContainerSpawner(TowerHeightModel towerHeightModel, int playerCount, DataModelFloat targetHeight)
	{
		return new MoveDownSpellContainerSpawner(towerHeightModel, this._dropSpeed, this._GetMoveDownDelay(playerCount), this._GetIncrementalOffset(playerCount));
	}

	// Protected

	protected float _GetMoveDownDelay(int playerCount)
	{
		// This uses the same scaling as the offset: each player beyond two adds the fraction. With
		// 4 players and 0.25 the delay is 18 * 1.5 = 27. The fraction defaults to 0 here, which
		// keeps the delay at 18.
		return this._moveDownDelay * (1 + Mathf.Max(0, playerCount - 2) * this._extraPercentagePerPlayer);
	}
}
