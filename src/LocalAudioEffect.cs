// Plays a sound on this machine and finishes at once; loop and unscaled are not used by the
// stand-in audio, which never loops a sound effect and runs on unscaled time.
public class LocalAudioEffect : AbstractEffect {

    private string _audioName;

    private float _volume;

    private float _delay;

    private float _pitch;

    public LocalAudioEffect(string audioName, float volume = 1f, float delay = 0f, float pitch = 1f, bool loop = false, bool instant = false, bool unscaled = false) : base(instant, null) {
        _audioName = audioName;
        _volume = volume;
        _delay = delay;
        _pitch = pitch;
    }

    protected override void _Start() {
        MonoBehaviourSingleton<AudioManager>.instance.PlaySfx(_audioName, _volume, _delay, _pitch);
        _CompleteAndFinish();
    }
}
