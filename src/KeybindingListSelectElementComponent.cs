/*
 * Renders one key binding row and lets the player rebind its key. EnableEditing starts a frame
 * counter. The Update that sees the counter at 1 opens an input layer that blocks other layers,
 * shows the editable key, and starts a timer that toggles the key text every 0.25 seconds. A raw
 * press and release of the same key from the row's input method unmaps the old key and maps the
 * new one; Escape or a BACK action ends editing with no change. StopEditing tears all of this
 * down.
 */
using System;
using UnityEngine;
using TMPro;

public class KeybindingListSelectElementComponent : ListSelectElementComponent {
	private const float _BLINK_TIME = 0.25f;
	
	private GameObject _selected;
	private InputActionLayer _inputLayer;
	private KeybindingItemSelectModel _keybindingItemSelectModel;
	private GameObject _keyEditable;
	private string _lastPressedInput;
	
	private Timer _blinkTimer;
	/// <summary>
	/// -1 means not editing; 0 and up count the Update calls since editing was requested.
	/// </summary>
	private int _framesSincePress = -1;
	private bool _textVisible = true;

	public KeybindingListSelectElementComponent( SelectModel model ) : base( model, "KEYBINDING_ACTION_ITEM" ) {
		_keybindingItemSelectModel = model as KeybindingItemSelectModel;
		_keybindingItemSelectModel.change += _HandleModelChanged;
	}
	
	public override void Cleanup() {
		if ( _keybindingItemSelectModel != null ) {
			_keybindingItemSelectModel.change -= _HandleModelChanged;
		}
		
		if ( _inputLayer != null ) {
			_inputLayer.rawInput -= _HandleRawInput;
			_inputLayer.action -= _HandleAction;
			Singleton<InputActionManager>.instance.ClearInputLayer( _inputLayer );
			_inputLayer = null;
		}
		
		if ( _blinkTimer != null ) {
			_blinkTimer.complete -= _HandleBlinkComplete;
			_blinkTimer = null;
		}

		base.Cleanup();
	}

	public override void SetSkin( GameObject skinIn ) {
		base.SetSkin( skinIn );

		_selected = WBTools.FindChildByName( skin, "Selected" );
		_selected.SetActive( false );
	
		_keyEditable = WBTools.FindChildByName( skin, "KeyEditable" );
		_keyEditable.SetActive( false );
		
		_UpdateView();
	}

	public override void Update() {
		// The layer opens when the count reads 1, which is on the second Update after
		// EnableEditing, and only if no layer is open yet.
		if ( _framesSincePress == 1 && _inputLayer == null ) {
			_inputLayer = Singleton<InputActionManager>.instance.GetNewInputLayer( InputOverride.BLOCK_OTHERS );
			_inputLayer.action += _HandleAction;
			_inputLayer.rawInput += _HandleRawInput;
			
			_keyEditable.SetActive( true );
			
			WBTools.FindChildByName( _keyEditable, "KeyName" ).GetComponent<TextMeshProUGUI>().text = _keybindingItemSelectModel.inputId.ToString();
			
			_blinkTimer = new Timer( _BLINK_TIME, false );
			_blinkTimer.complete += _HandleBlinkComplete;
			_textVisible = true;
		}
		
		if ( _framesSincePress >= 0 ) {
			_framesSincePress++;
		}
		
		if ( _blinkTimer != null ) {
			_blinkTimer.Update();
		}
	}
	
	public void EnableEditing() {
		// Has no effect while editing is already pending or active, so the counter is not
		// restarted.
		if ( _framesSincePress < 0 ) {
			_framesSincePress = 0;
		}
	}

	protected override void _UpdateView() {
		if ( _selected != null ) {
			if ( selected ) {
				_selected.SetActive( true );
			} else {
				_selected.SetActive( false );
			}
		}
		WBTools.FindChildByName( skin, "ActionName" ).GetComponent<UILanguageLabel>().languageID = _keybindingItemSelectModel.name;
		WBTools.FindChildByName( skin, "Key/KeyName" ).GetComponent<TextMeshProUGUI>().text = _keybindingItemSelectModel.inputId.ToString();
	}
	
	public void StopEditing() {
		_framesSincePress = -1;
		_lastPressedInput = null;
		
		if ( _blinkTimer != null ) {
			_blinkTimer.complete -= _HandleBlinkComplete;
			_blinkTimer = null;
		}
		
		if ( _inputLayer != null ) {
			_inputLayer.rawInput -= _HandleRawInput;
			_inputLayer.action -= _HandleAction;
			Singleton<InputActionManager>.instance.ClearInputLayer( _inputLayer );
			_inputLayer = null;
		}
		
		WBTools.FindChildByName( _keyEditable, "KeyName" ).GetComponent<TextMeshProUGUI>().text = _keybindingItemSelectModel.inputId.ToString();
		_keyEditable.SetActive( false );
	}

	private void _HandleModelChanged() {
		_UpdateView();
	}
	
	private void _HandleBlinkComplete( Timer obj ) {
		// Each completion swaps in a new 0.25-second timer, so the text alternates between shown
		// and empty until StopEditing drops the timer.
		_textVisible = !_textVisible;
		
		_blinkTimer.complete -= _HandleBlinkComplete;
		_blinkTimer = new Timer( _BLINK_TIME, false );
		_blinkTimer.complete += _HandleBlinkComplete;
		
		if ( _textVisible ) {
			WBTools.FindChildByName( _keyEditable, "KeyName" ).GetComponent<TextMeshProUGUI>().text = _keybindingItemSelectModel.inputId.ToString();
		} else {
			WBTools.FindChildByName( _keyEditable, "KeyName" ).GetComponent<TextMeshProUGUI>().text = string.Empty;
		}
	}
	
	private void _HandleAction( string action, float value ) {
		if ( action == "BACK" ) {
			StopEditing();
			_keyEditable.SetActive( false );
		}
	}

	private void _HandleRawInput( string inputMethodId, string inputId, string controllerId, float value ) {
		// Inputs reported as KeyCode.None, and inputs from an input method other than the row's,
		// are ignored.
		if ( inputId == KeyCode.None.ToString() ) {
			return;
		}
		if ( inputMethodId != _keybindingItemSelectModel.inputMethodId ) {
			return;
		}

		// A press records the combined method, key and controller string, and only a release with
		// the same string commits. Pressing one key and releasing another therefore does nothing.
		if ( value > 0 ) {
			_lastPressedInput = inputMethodId + inputId + controllerId;
		} else if ( _lastPressedInput == inputMethodId + inputId + controllerId ) {
			// inputId must match a KeyCode name, or Enum.Parse throws.
			KeyCode newKeyCode = (KeyCode) Enum.Parse( typeof(KeyCode), inputId );

			//skip mouse buttons
			if ( newKeyCode >= KeyCode.Mouse0 ) {
				// Every KeyCode from Mouse0 upward is rejected, which also covers the joystick
				// codes, and editing stays active.
				return;
			}
			
			//ignore assigning escape to an input, but stop editing
			if ( newKeyCode != KeyCode.Escape ) {
				// The old key is unmapped under its current name before inputId changes, and then
				// the new key is mapped to the same action id.
				MonoBehaviourSingleton<InputManager>.instance.UnMapInput( inputMethodId, _keybindingItemSelectModel.inputId.ToString(), _keybindingItemSelectModel.id );
				_keybindingItemSelectModel.inputId = newKeyCode;
				
				MonoBehaviourSingleton<InputManager>.instance.MapInput( inputMethodId, inputId, _keybindingItemSelectModel.id );
			}

			StopEditing();

			WBTools.FindChildByName( _keyEditable, "KeyName" ).GetComponent<TextMeshProUGUI>().text = _keybindingItemSelectModel.inputId.ToString();
			_keyEditable.SetActive( false );
		}
	}
}
