/*
 * Sets up single-player survival in world 1 with ghost ambience, a mist foreground and a floor.
 * Each mode it builds gets a brick total and a number of lives.
 */
using System;
using UnityEngine;

public class SinglePlayerSurvivalGameModeFactory : AbstractSinglePlayerGameModeFactory
{
	// Fields

	private int _targetBrickCount;
	private int _lives;

	// Properties

    public int targetBrickCount
    {
		// Read-only view of the brick target given at construction.
		get { return this._targetBrickCount; }
    }

	// Constructor

	public SinglePlayerSurvivalGameModeFactory(int targetBrickCount, int livesIn)
	{
		this._targetBrickCount = targetBrickCount;
		this._lives = livesIn;

		this.ambientAudio = new string[]{ "AMBIENCE_GHOSTS" };
		this.backgroundFactory = new BackgroundsFactory(new Type[]{
			typeof(SurvivalBackground),
			typeof(WinnerHighlightBackground),
			typeof(MistForeground),
			typeof(LoserHighlightBackground)
		});
		this.roofResourceName = "ROOF_02";
		this.floorFactory = new FloorFactory("FLOOR_LWS", 12.5f);

		this.worldId = 1;
	}

	// Methods

	// Virtual
	protected override AbstractGameMode _CreateGameMode()
	{
		// The target brick count becomes the mode's totalBricks.
		SinglePlayerSurvivalGameMode survivalGameMode = new SinglePlayerSurvivalGameMode
		{
			totalBricks = this._targetBrickCount,
			lives = this._lives
		};

		return survivalGameMode;
	}
}
