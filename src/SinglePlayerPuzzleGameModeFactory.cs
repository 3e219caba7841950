/*
 * Sets up a single-player puzzle mode in world 2 with wind fixed at zero and a single-player laser
 * background. Each mode it builds gets a brick count, a target height and a number of lives.
 */
using System;
using UnityEngine;

public class SinglePlayerPuzzleGameModeFactory : AbstractSinglePlayerGameModeFactory
{
    // Fields

    private float _targetHeight;
    private int _lives;

    public int brickCount
    {
        get; private set;
    }

    // Constructor

    public SinglePlayerPuzzleGameModeFactory(int brickCountIn, float targetHeight, int lives)
    {
        this.brickCount = brickCountIn;
        this._targetHeight = targetHeight;
        this._lives = lives;

        this.worldId = 2;
        // Setting both wind bounds to 0 keeps wind strength at zero.
        this.windStrengthMax = 0;
        this.windStrengthMin = 0;
        this.ambientAudio = new string[]{ "AMBIENCE_WIND" };

        this.backgroundFactory = new BackgroundsFactory(new Type[] {
			typeof(DesertBackgroundSun),
			typeof(DesertBackground),
			typeof(DesertDistortionBackground),
			typeof(DesertSinglePlayerLaserBackground),
			typeof(WinnerHighlightBackground),
			typeof(DesertForeground),
			typeof(LoserHighlightBackground)
		});
    }

    // Methods

    // Virtual
    protected override AbstractGameMode _CreateGameMode()
    {
        // Unlike PuzzleGameModeFactory, the target height is used exactly as given, with no random
        // pick and no added 0.2.
        SinglePlayerPuzzleGameMode singlePlayerPuzzleGameMode = new SinglePlayerPuzzleGameMode
        {
            targetBrickCount = this.brickCount,
			targetHeight = this._targetHeight,
            lives = this._lives
        };

        return singlePlayerPuzzleGameMode;
    }
}
