/// <summary>
/// Creates invisible spell pickers from a list of spell names, using the fifteen DEFAULT_SPELLS
/// when null is given. CreateSpellPicker here is not virtual, so subclasses cannot override it.
/// </summary>
public class InvisibleSpellPickerFactory : ISpellPickerFactory
{
	// Constants

	public static readonly string[] DEFAULT_SPELLS = { "AUTO_BUILD", "EXTRA_LIFE", "IVY", "PETRIFY", "MINIBASE",
		"AUTO_ROTATE", "BUBBLE", "FAST", "GRASSY", "ICE", "LARGE", "MYSTERY", "MIST", "NO_ROTATE", "SLOW" };

    // Fields

    protected string[] _spells;

    // Constructor

	public InvisibleSpellPickerFactory(string[] spells = null)
    {
		this._spells = spells;
		if(this._spells == null)
		{
			this._spells = DEFAULT_SPELLS;
		}
    }

    // Methods

    public AbstractSpellPicker CreateSpellPicker(GameModel gameModel)
    {
        return new InvisibleSpellPicker(gameModel, this._spells);
    }
}
