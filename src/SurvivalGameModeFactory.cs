/*
 * Sets up multiplayer survival in world 1 with move-down spell containers, a named random brick
 * picker, a floor and ghost ambience. Each mode it builds gets the lives count and the brick
 * limit.
 */
using System;
using UnityEngine;

public class SurvivalGameModeFactory : AbstractMultiPlayerGameModeFactory
{
	// Fields

	public const int BRICK_COUNT_EASY = 33;
	public const int BRICK_COUNT_NORMAL = 66;
	/// <summary>
	/// NORMAL and PRO share the value 66, and EASY is half of that.
	/// </summary>
	public const int BRICK_COUNT_PRO = 66;

	private int _lives;
    private int _brickLimit;

	// Constructor

	public SurvivalGameModeFactory(int livesIn, int brickLimit = -1)
	{
		this._lives = livesIn;
        this._brickLimit = brickLimit;

        this.worldId = 1;

        this.spellContainerSpawnerFactory = new MoveDownSpellContainerSpawnerFactory(0, MoveDownSpellContainerSpawnerFactory.DROP_SPEED, MoveDownSpellContainerSpawnerFactory.INITIAL_MOVE_DELAY, SpellContainerSpawnerFactory.OFFSET);
		this.roofResourceName = "ROOF_02";
		// The same brickLimit, -1 by default, goes to the brick picker and to each created mode.
		this.brickPickerFactory = new RandomNamedBrickPickerFactory(null, -1, brickLimit);
		this.floorFactory = new FloorFactory("FLOOR_LWS", 12.5f);
		this.ambientAudio = new string[]{ "AMBIENCE_GHOSTS" };
		this.backgroundFactory = new BackgroundsFactory(new Type[] {
			typeof(SurvivalBackground),
			typeof(WinnerHighlightBackground),
			typeof(SurvivalForeground),
			typeof(MistForeground),
			typeof(LoserHighlightBackground)
		});
    }

	// Methods

	// Virtual
	protected override AbstractGameMode _CreateGameMode()
	{
		SurvivalGameMode survivalGameMode = new SurvivalGameMode
		{
			lives = this._lives,
            brickLimit = this._brickLimit
		};

		return survivalGameMode;
	}
}
