/*
 * Raises click when Unity reports a mouse press and release over this object's collider.
 */
using System;
using UnityEngine;

public class MouseEventHandler : MonoBehaviour {
	public event Action click;

	private void OnMouseUpAsButton() {
		if ( click != null ) {
			click();
		}
	}
}
