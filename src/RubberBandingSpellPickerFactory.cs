/// <summary>
/// Builds a rubber-banding spell picker for a game model. It first asks each SpellSetRuleFactory,
/// in array order, for a rule bound to that model, so every picker gets its own rule instances. An
/// empty factory array yields a picker with no rules.
/// </summary>
public class RubberBandingSpellPickerFactory : ISpellPickerFactory
{
    // Fields

    private SpellSetRuleFactory[] _spellRuleSetFactories;

    // Constructor

    public RubberBandingSpellPickerFactory(SpellSetRuleFactory[] spellRuleSetFactories)
    {
        this._spellRuleSetFactories = spellRuleSetFactories;
    }

    // Virtual
    public virtual AbstractSpellPicker CreateSpellPicker(GameModel gameModel)
    {
        SpellSetRule[] spellSetRules = new SpellSetRule[this._spellRuleSetFactories.Length];

        for(int i = 0; i < this._spellRuleSetFactories.Length; i++)
        {
            SpellSetRuleFactory spellSetRuleFactory = this._spellRuleSetFactories[i];

            spellSetRules[i] = spellSetRuleFactory.CreateSpellSetRule(gameModel);
        }

        return new RubberBandingSpellPicker(gameModel, spellSetRules);
    }
}
