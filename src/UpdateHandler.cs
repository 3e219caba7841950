/*
 * Component that passes Unity's per-frame Update on to whatever subscribed to its update event.
 */
using System;
using UnityEngine;

public class UpdateHandler : MonoBehaviour {
	public event Action update;

	private void Update() {
		if ( update != null ) {
			update();
		}
	}
}
