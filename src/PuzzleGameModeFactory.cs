/*
 * Sets up a puzzle game mode with desert backgrounds and wind ambience. Each mode it builds gets
 * three lives, the given time and a randomly chosen target height.
 */
using System;

using UnityEngine;

public class PuzzleGameModeFactory : AbstractSinglePlayerGameModeFactory
{
    // Fields

    public string startSpell;
	private int _targetHeightMin;
	private int _targetHeightMax;
    private float _time;

    // Constructor

	public PuzzleGameModeFactory(int targetHeightMin, int targetHeightMax, float time = -1)
	{
		// The default time of -1 is passed to the mode unchanged.
		this._time = time;
		this._targetHeightMin = targetHeightMin;
		this._targetHeightMax = targetHeightMax;

		this.ambientAudio = new string[] { "AMBIENCE_WIND" };

		this.backgroundFactory = new BackgroundsFactory(new Type[] {
            typeof(DesertBackgroundSun),
            typeof(DesertBackground),
            typeof(DesertDistortionBackground),
            typeof(DesertMultiplayerLaserBackground),
			typeof(WinnerHighlightBackground),
            typeof(DesertForeground),
			typeof(LoserHighlightBackground)
		});

		// Drop speed is not tied to tower height in this mode, and speedPerDeadPlayer is set to 5.
		this.dropSpeedControllerFactory.useTowerHeight = false;
		this.dropSpeedControllerFactory.speedPerDeadPlayer = 5;

		this.roofResourceName = "ROOF_02";
        this.worldId = 2;
    }

    // Methods

    // Virtual
    protected override AbstractGameMode _CreateGameMode()
    {
        // Integer Random.Range excludes the maximum, so bounds 10 and 15 give 10 to 14. The 0.2
        // added below turns a pick of 12 into a target of 12.2.
        int targetHeight = UnityEngine.Random.Range(this._targetHeightMin, this._targetHeightMax);

        PuzzleGameMode puzzleGameMode = new PuzzleGameMode
        {
            lives = 3,
			time = this._time,
            targetHeight = targetHeight + 0.2f,
            startSpell = this.startSpell
        };

        return puzzleGameMode;
    }
}
