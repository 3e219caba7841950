/// <summary>
/// Spell picker holding its own fixed array of spell names given at construction.
/// </summary>
public class InvisibleSpellPicker : AbstractSpellPicker
{
    // Properties

    public string[] spells { get; private set; }

    // Constructor

    public InvisibleSpellPicker(GameModel gameModel, string[] spells)
        : base(gameModel)
    {
        this.spells = spells;
    }
}
