/*
 * Pairs a spell set and an optional dark spell mapping with a condition built for each game model.
 * Each call produces a new SpellSetRule.
 */
using System.Collections.Generic;

public class SpellSetRuleFactory
{
    // Fields

    private AbstractConditionFactory _conditionFactory;
    private SpellSet _spellSet;
    private Dictionary<string, SpellSet> _darkSpellMapping;

    // Constructor

    public SpellSetRuleFactory(AbstractConditionFactory conditionFactory, SpellSet spellSet, Dictionary<string, SpellSet> darkSpellMapping = null)
    {
        this._conditionFactory = conditionFactory;
        this._spellSet = spellSet;
        this._darkSpellMapping = darkSpellMapping;
    }

    // Methods

    // Virtual
    public virtual SpellSetRule CreateSpellSetRule(GameModel gameModel)
    {
        AbstractCondition condition = null;
        // Without a condition factory the rule receives a null condition.
        if(this._conditionFactory != null)
        {
            condition = this._conditionFactory.CreateCondition(gameModel);
        }

        // The same mapping dictionary instance goes to every rule this factory creates.
        SpellSetRule spellSetRule = new SpellSetRule(condition, this._spellSet, this._darkSpellMapping);

        return spellSetRule;
    }
}
