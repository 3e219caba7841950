/*
 * Sets up a race in world 0 with water and breeze ambience, race music and a finish-line
 * background. Each race mode it builds gets a target height and a schedule for lowering that
 * height.
 */
using System;
using UnityEngine;

public class RaceGameModeFactory : AbstractMultiPlayerGameModeFactory
{
    // Constants

    private const float _TARGET_HEIGHT_DECREASE_DELAY = 60.0f;
	private const float _TARGET_HEIGHT_DECREASE_SPEED = 0.2f;

    // Fields

    private float _targetHeight;
    private float _targetHeightDecreaseDelay;
	private float _targetHeightDecreaseSpeed;
	
	// Constructor

	public RaceGameModeFactory(float targetHeight, float targetHeightDecreaseDelay = _TARGET_HEIGHT_DECREASE_DELAY, float targetHeightDecreaseSpeed = _TARGET_HEIGHT_DECREASE_SPEED)
	{
        // By default the decrease delay is 60 and the decrease speed 0.2. All three values are
        // copied unchanged into every RaceGameMode this factory creates.
        this._targetHeight = targetHeight;
        this._targetHeightDecreaseDelay = targetHeightDecreaseDelay;
        this._targetHeightDecreaseSpeed = targetHeightDecreaseSpeed;

        this.worldId = 0;

		this.ambientAudio = new string[] { "AMBIENCE_WATER", "AMBIENCE_BREEZE" };
		this.musicAudio = new MusicStruct[] { new MusicStruct("MUSIC_RACE", 1f) };
		this.backgroundFactory = new BackgroundsFactory(new Type[] {
			typeof(RaceBackground),
			typeof(WinnerHighlightBackground),
			typeof(FinishLineBackground),
			typeof(RaceForeground),
			typeof(LoserHighlightBackground)
		});
    }

    // Methods

    // Virtual
    protected override AbstractGameMode _CreateGameMode()
    {
        // Each call makes a fresh mode object, so one factory can serve repeated matches.
        RaceGameMode raceGameMode = new RaceGameMode
        {
            targetHeight = this._targetHeight,
            targetHeightDecreaseDelay = this._targetHeightDecreaseDelay,
            targetHeightDecreaseSpeed = this._targetHeightDecreaseSpeed
        };

        return raceGameMode;
    }
}
