using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Knows the input device behind each controller id; the keyboard has none.
/// </summary>
public class ControllerManager : MonoBehaviourSingleton<ControllerManager> {
	private Dictionary<string, InControl.InputDevice> _devices = new Dictionary<string, InControl.InputDevice>();

	public void SetDeviceForControllerId( string controllerId, InControl.InputDevice device ) {
		_devices[controllerId] = device;
	}

	public InControl.InputDevice GetDeviceForControllerId( string controllerId ) {
		InControl.InputDevice device;
		if ( controllerId != null && _devices.TryGetValue( controllerId, out device ) ) {
			return device;
		}
		return null;
	}
}
