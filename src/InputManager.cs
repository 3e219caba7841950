using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns the keyboard (mouse buttons included, they are key codes too) into raw input and, through
/// the mapping, into actions for the input layers.
/// </summary>
public class InputManager : MonoBehaviourSingleton<InputManager> {
	private const string _KEYBOARD = "KEYBOARD";

	private static readonly KeyCode[] _KEY_CODES = (KeyCode[]) Enum.GetValues( typeof(KeyCode) );

	// Keyed by inputMethodId + "/" + inputId.
	private Dictionary<string, List<string>> _mapping = new Dictionary<string, List<string>>();

	public void MapInput( string inputMethodId, string inputId, string actionId ) {
		string key = inputMethodId + "/" + inputId;
		if ( !_mapping.ContainsKey( key ) ) {
			_mapping[key] = new List<string>();
		}
		if ( !_mapping[key].Contains( actionId ) ) {
			_mapping[key].Add( actionId );
		}
	}

	public void UnMapInput( string inputMethodId, string inputId, string actionId ) {
		string key = inputMethodId + "/" + inputId;
		if ( _mapping.ContainsKey( key ) ) {
			_mapping[key].Remove( actionId );
		}
	}

	private void Update() {
		foreach ( KeyCode keyCode in _KEY_CODES ) {
			if ( Input.GetKeyDown( keyCode ) ) {
				_SendInput( keyCode.ToString(), 1.0f );
			}
			if ( Input.GetKeyUp( keyCode ) ) {
				_SendInput( keyCode.ToString(), 0.0f );
			}
		}
	}

	private void _SendInput( string inputId, float value ) {
		InputActionManager inputActionManager = Singleton<InputActionManager>.instance;
		inputActionManager.SendRawInput( _KEYBOARD, inputId, _KEYBOARD, value );

		List<string> actionIds;
		if ( _mapping.TryGetValue( _KEYBOARD + "/" + inputId, out actionIds ) ) {
			// Copied, since a handler may rebind while the actions are handed out.
			foreach ( string actionId in actionIds.ToArray() ) {
				inputActionManager.SendAction( actionId, _KEYBOARD, value );
			}
		}
	}
}
