/// <summary>
/// Base for game mode factories. Subclasses fill the world settings (audio, backgrounds, roof,
/// floor, spell and brick factories) through the protected setters. They also implement
/// _CreateGameMode, which the public CreateGameMode forwards to.
/// </summary>
public abstract class AbstractGameModeFactory
{
    // Properties

    public int worldId { get; protected set; }
    public string[] ambientAudio { get; protected set; }
    public MusicStruct[] musicAudio { get; protected set; }
    public BackgroundsFactory backgroundFactory { get; protected set; }
    public string roofResourceName { get; protected set; }
    public FloorFactory floorFactory { get; protected set; }
    public SpellContainerSpawnerFactory spellContainerSpawnerFactory { get; protected set; }
    public RandomNamedBrickPickerFactory brickPickerFactory { get; protected set; }

    // Methods

    public AbstractGameMode CreateGameMode()
    {
        return this._CreateGameMode();
    }

    protected abstract AbstractGameMode _CreateGameMode();
}
