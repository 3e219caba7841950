/// <summary>
/// Creates ordered spell pickers over the spell list given at construction. Unlike the instant and
/// invisible factories, a null list is stored as it is.
/// </summary>
public class OrderedSpellPickerFactory : ISpellPickerFactory
{
    // Fields

    protected string[] _spells;

    // Constructor

    public OrderedSpellPickerFactory(string[] spells)
    {
        this._spells = spells;
    }

    // Methods

    // Virtual
    public virtual AbstractSpellPicker CreateSpellPicker(GameModel gameModel)
    {
        return new OrderedSpellPicker(gameModel, this._spells);
    }
}
