/*
 * Handle returned by AudioManager.PlaySfx that stops a sound early by destroying its object.
 */
using UnityEngine;

public class AudioController
{
    // Fields

    private AudioSource _source;

    // Constructor

    public AudioController(AudioSource source)
    {
        this._source = source;
    }

    // Methods

    public void Stop()
    {
        // A source that AudioManager already destroyed compares equal to null in Unity, so Stop
        // does nothing then.
        if (this._source != null)
        {
            this._source.Stop();
            Object.Destroy(this._source.gameObject);
        }
    }
}
