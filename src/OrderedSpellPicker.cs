/// <summary>
/// Spell picker that passes the game model to its base class and keeps an array of spell names.
/// </summary>
public class OrderedSpellPicker : AbstractSpellPicker
{
    // Properties

    public string[] spells { get; private set; }

    // Constructor

    public OrderedSpellPicker(GameModel gameModel, string[] spells)
        : base(gameModel)
    {
        this.spells = spells;
    }
}
