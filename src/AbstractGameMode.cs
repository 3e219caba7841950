/// <summary>
/// Empty base type for the game modes that AbstractGameModeFactory.CreateGameMode returns.
/// </summary>
public abstract class AbstractGameMode
{
}
