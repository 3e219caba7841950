using System;
using UnityEngine;

public class AnimationEventHandler : MonoBehaviour {
	public event Action<string> animationEvent;

	// Views declare their animator events with this method.
	public void OnAnimationEvent( string eventName ) {
		if ( animationEvent != null ) {
			animationEvent( eventName );
		}
	}
}
