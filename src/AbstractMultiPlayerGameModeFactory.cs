/// <summary>
/// Common base for multiplayer game mode factories, adding no members.
/// </summary>
public abstract class AbstractMultiPlayerGameModeFactory : AbstractGameModeFactory
{
    public AbstractMultiPlayerGameModeFactory() { }
}
