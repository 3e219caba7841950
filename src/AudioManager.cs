using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviourSingleton<AudioManager> {
	private List<AudioSource> _sources = new List<AudioSource>();

	public AudioController PlaySfx( string name, float volume = 1f, float delay = 0f, float pitch = 1f ) {
		GameObject sfx = new GameObject( name );
		sfx.transform.SetParent( transform );
		AudioSource source = sfx.AddComponent<AudioSource>();
		source.clip = Resources.Load<AudioClip>( name );
		source.volume = volume;
		source.pitch = pitch;
		source.PlayDelayed( delay );
		_sources.Add( source );
		return new AudioController( source );
	}

	// A sound's object goes when the sound has ended (or was stopped and destroyed).
	private void Update() {
		foreach ( AudioSource source in _sources.ToArray() ) {
			if ( source == null || !source.isPlaying ) {
				_sources.Remove( source );
				if ( source != null ) {
					Destroy( source.gameObject );
				}
			}
		}
	}
}
