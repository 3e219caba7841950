/*
 * Bundles a condition with a spell set and a map from strings to further spell sets, all fixed at
 * construction; RubberBandingSpellPicker holds an array of these rules.
 */
using System.Collections.Generic;

public class SpellSetRule
{
    // Properties

    public AbstractCondition condition { get; private set; }
    public SpellSet spellSet { get; private set; }
    public Dictionary<string, SpellSet> darkSpellMapping { get; private set; }

    // Constructor

    public SpellSetRule(AbstractCondition condition, SpellSet spellSet, Dictionary<string, SpellSet> darkSpellMapping)
    {
        this.condition = condition;
        this.spellSet = spellSet;
        this.darkSpellMapping = darkSpellMapping;
    }
}
