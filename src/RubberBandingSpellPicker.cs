/// <summary>
/// Spell picker that passes the game model to its base class and keeps an array of spell set rules.
/// </summary>
public class RubberBandingSpellPicker : AbstractSpellPicker
{
    // Properties

    public SpellSetRule[] rules { get; private set; }

    // Constructor

    public RubberBandingSpellPicker(GameModel gameModel, SpellSetRule[] rules)
        : base(gameModel)
    {
        this.rules = rules;
    }
}
