/// <summary>
/// Creates game modes of type T through its parameterless constructor, with no further setup.
/// </summary>
public class GameModeFactory<T> : AbstractGameModeFactory where T : AbstractGameMode, new()
{
    // Constructor

    public GameModeFactory() { }
    // Methods

    protected override AbstractGameMode _CreateGameMode()
    {
        AbstractGameMode gameMode = new T();
        return gameMode;
    }
}
