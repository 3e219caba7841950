/*
 * Animates a level bar from one progress value to another after a delay, over 1.5 unscaled
 * seconds, driven by an UpdateHandler on its skin. It raises levelChanged with the old and new
 * level when the whole part changes between frames. It raises complete once, when the animation
 * ends.
 */
using System;
using UnityEngine;
using TMPro;

/// <summary>
/// Level bar: the "Level" label shows the level, the "Bar" x scale the progress within it.
/// </summary>
public class LevelRankInfo {
	private const float _DURATION = 1.5f;

	public event Action<float, float> levelChanged;
	public event Action complete;

	private float _from;
	private float _to;
	private float _delay;
	// Unscaled seconds since SetProgress; negative while no animation runs.
	private float _time = -1;

	public GameObject skin { get; private set; }

	public LevelRankInfo( GameObject container ) {
		skin = ResourceManager.instance.InstantiateByName( "LEVEL_RANK_INFO", Vector3.zero, container );
		skin.AddComponent<UpdateHandler>().update += _HandleUpdate;
	}

	public void SetProgressInstant( float progress ) {
		// Stops any running animation without raising complete.
		_time = -1;
		_ShowProgress( progress );
	}

	public void SetProgress( float from, float to, float delay, string audioName ) {
		_from = from;
		_to = to;
		_delay = delay;
		_time = 0;
		// The start value shows at once, and the sound starts with the same delay as the
		// animation.
		_ShowProgress( from );
		new LocalAudioEffect( audioName, 1, delay, 1 ).Start();
	}

	public void Cleanup() {
		GameObject.Destroy( skin );
	}

	private float _GetProgress() {
		// From 1.5 to 3.2 with a 0.5 s delay: at 1.25 s the factor is 0.5, giving 2.35.
		return _from + ( _to - _from ) * Mathf.Clamp01( ( _time - _delay ) / _DURATION );
	}

	private void _ShowProgress( float progress ) {
		int level = Mathf.FloorToInt( progress );
		Transform bar = WBTools.FindChildByName( skin, "Bar" ).transform;
		// Progress 2.35 shows level 2, with the bar scaled to 0.35 in x.
		bar.localScale = new Vector3( progress - level, bar.localScale.y, bar.localScale.z );
		WBTools.FindChildByName( skin, "Level" ).GetComponent<TextMeshProUGUI>().text = level.ToString();
	}

	private void _HandleUpdate() {
		if ( _time < 0 ) {
			return;
		}

		int previousLevel = Mathf.FloorToInt( _GetProgress() );
		_time += Time.unscaledDeltaTime;
		float progress = _GetProgress();
		_ShowProgress( progress );

		int level = Mathf.FloorToInt( progress );
		// A frame that crosses several levels raises one event carrying the first and last level.
		if ( level != previousLevel && levelChanged != null ) {
			levelChanged( previousLevel, level );
		}

		if ( _time >= _delay + _DURATION ) {
			_time = -1;
			if ( complete != null ) {
				complete();
			}
		}
	}
}
