/*
 * Plays one-shot sounds, each on its own new child object of the manager, and destroys those
 * objects once their sources are no longer playing.
 */
using UnityEngine;

public class AudioManager : MonoBehaviourSingleton<AudioManager> {
	public AudioController PlaySfx( string name, float volume = 1f, float delay = 0f, float pitch = 1f ) {
		GameObject sfx = new GameObject( name );
		sfx.transform.SetParent( transform );
		AudioSource source = sfx.AddComponent<AudioSource>();
		// The clip is loaded from Resources under the same name the object gets.
		source.clip = Resources.Load<AudioClip>( name );
		source.volume = volume;
		source.pitch = pitch;
		// The delay is given in seconds.
		source.PlayDelayed( delay );
		return new AudioController( source );
	}

	// A sound's object goes when the sound has ended.
	private void Update() {
		foreach ( AudioSource source in gameObject.GetComponentsInChildren<AudioSource>() ) {
			if ( !source.isPlaying ) {
				Destroy( source.gameObject );
			}
		}
	}
}
