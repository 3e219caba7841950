/// <summary>
/// Immutable pair of an audio name and a volume, both set once in the constructor.
/// </summary>
public struct MusicStruct
{
    // Properties

    public string audioName { get; private set; }
    public float volume { get; private set; }

    // Constructor

    public MusicStruct(string audioName, float volume)
    {
        this.audioName = audioName;
        this.volume = volume;
    }
}
