using UnityEngine;

// Plays its object's particles whatever the time scale, e.g. while the game is paused.
public class UnscaledTimeParticle : MonoBehaviour {
	private void Start() {
		foreach ( ParticleSystem particle in gameObject.GetComponentsInChildren<ParticleSystem>() ) {
			particle.Play();
		}
	}
}
