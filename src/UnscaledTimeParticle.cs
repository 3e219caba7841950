using UnityEngine;

// Keeps its object's particles running on real time, so they play on while the game is paused.
public class UnscaledTimeParticle : MonoBehaviour {
	private ParticleSystem[] _particleSystems;

	private void Awake() {
		_particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
	}

	private void Update() {
		foreach ( ParticleSystem particleSystem in _particleSystems ) {
			particleSystem.Simulate( Time.unscaledDeltaTime, false, false );
		}
	}
}
