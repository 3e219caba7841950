/*
 * Shows a host-migration notice that stays up for at least three seconds. Update, run each frame,
 * blinks an icon and swaps the text from the host-dropped message to the swapping-host message
 * after 1.5 seconds. After three seconds it raises minTimeVisible once and completes any close
 * that was requested too early. _Close closes at once only after the minimum time; before that it
 * just records the request for Update to finish. All times use real time, so game time scaling
 * does not affect them.
 */
using System;
using UnityEngine;
using TMPro;

public class HostMigrationPopup : BasePopup, IUpdatable {
	private const float _ICON_BLINK_ON_TIME = 0.7f;
	private const float _ICON_BLINK_OFF_TIME = 0.3f;
	private const float _HOST_DROPPED_TEXT_TIME = 1.5f;
	private const float _MIN_TOTAL_TIME_VISIBLE = 3.0f;
	
	public event Action minTimeVisible;
	
	private GameObject _icon;
	private TextMeshProUGUI _textFront;
	private TextMeshProUGUI _textBack;
	
	private string _lastLanguageId;
	private float _openedTime;
	private bool _closing;
	private bool _closeCalled;
	/// <summary>
	/// Starting at -1 makes the first Update after the icon is hidden turn it on at once.
	/// </summary>
	private float _lastIconBlinkTime = -1.0f;
	
	public bool minTimeVisiblePassed { get; private set; }
	
	public HostMigrationPopup() : base( "HOST_MIGRATION_POPUP", true, false ) {
		_textFront = WBTools.FindChildByName( _container, "HostDropped/TextFront" ).GetComponent<TextMeshProUGUI>();
		_textBack = WBTools.FindChildByName( _container, "HostDropped/TextBack" ).GetComponent<TextMeshProUGUI>();
		_SetText( "POPUP_HOST_MIGRATION_HOST_DROPPED" );
		
		_icon = WBTools.FindChildByName( _container, "HostDropped/Image" );
		_icon.SetActive( false );
	}
	
	public void Update() {
		if ( _closing ) {
			return;
		}
		
		float currentTime = Time.realtimeSinceStartup;
		
		if ( _icon != null ) {
			// The icon stays on for 0.7 seconds and off for 0.3 seconds, a one-second cycle.
			if ( ( _icon.activeSelf == true && currentTime > _lastIconBlinkTime + _ICON_BLINK_ON_TIME ) || ( _icon.activeSelf == false && currentTime > _lastIconBlinkTime + _ICON_BLINK_OFF_TIME ) ) {
				_lastIconBlinkTime = currentTime;
				_icon.SetActive( !_icon.activeSelf );
			}
		}
		
		if ( currentTime > _openedTime + _HOST_DROPPED_TEXT_TIME ) {
			// This runs every frame after 1.5 seconds, but _SetText returns early when the id is
			// unchanged.
			_SetText( "POPUP_HOST_MIGRATION_SWAPPING_HOST" );
		}
		
		if ( currentTime > _openedTime + _MIN_TOTAL_TIME_VISIBLE ) {
			if ( !minTimeVisiblePassed ) {
				minTimeVisiblePassed = true;
				_OnMinTimeVisible();
			}
			
			if ( _closeCalled ) {
				_closing = true;
				base._Close();
			}
		}
	}

	protected override void _CreateInputLayer() {
		// Creates a layer only when none exists, so repeated calls keep the first one.
		if ( _inputLayer == null ) {
			base._CreateInputLayer();
		}
	}
	
	protected override void _Open() {
		_SetText( "POPUP_HOST_MIGRATION_HOST_DROPPED" );
		
		base._Open();

		_openedTime = Time.realtimeSinceStartup;
		// The timer and the close state are reset on every open.
		minTimeVisiblePassed = false;
		_closeCalled = false;
		_closing = false;
	}
	
	protected override void _Close() {
		if ( Time.realtimeSinceStartup > _openedTime + _MIN_TOTAL_TIME_VISIBLE ) {
			_closing = true;
			base._Close();
		} else {
			_closeCalled = true;
		}
	}
	
	private void _SetText( string languageId ) {
		if ( _lastLanguageId == languageId ) {
			return;
		}
		
		_lastLanguageId = languageId;
		
		string languageText =  LanguageManager.Gets( languageId );
		if ( _textFront != null ) {
			_textFront.text = languageText;
		}

		if ( _textBack != null ) {
			_textBack.text = languageText;
		}
	}
	
	private void _OnMinTimeVisible() {
		if ( minTimeVisible != null ) {
			minTimeVisible();
		}
	}
}
