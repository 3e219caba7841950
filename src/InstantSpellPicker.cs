/// <summary>
/// Spell picker holding a fixed array of spell names given at construction.
/// </summary>
public class InstantSpellPicker : AbstractSpellPicker
{
    // Properties

    public string[] spells { get; private set; }

    // Constructor

    public InstantSpellPicker(GameModel gameModel, string[] spells)
        : base(gameModel)
    {
        this.spells = spells;
    }
}
