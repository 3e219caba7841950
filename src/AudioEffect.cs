// The game-side audio effect; randomPitch is not used by the stand-in audio.
public class AudioEffect : LocalAudioEffect {

    public AudioEffect(string audioName, float volume = 1f, float delay = 0f, float pitch = 1f, bool loop = false, bool randomPitch = false, bool instant = false, bool unscaled = false) : base(audioName, volume, delay, pitch, loop, instant, unscaled) {
    }
}
