/// <summary>
/// Creates instant spell pickers for a game model from a list of spell names. Passing null selects
/// the fifteen DEFAULT_SPELLS. The same array reference is handed to every picker this factory
/// creates.
/// </summary>
public class InstantSpellPickerFactory : ISpellPickerFactory
{
	// Constants

	public static readonly string[] DEFAULT_SPELLS = { "AUTO_BUILD", "EXTRA_LIFE", "IVY", "PETRIFY", "MINIBASE",
		"AUTO_ROTATE", "BUBBLE", "FAST", "GRASSY", "ICE", "LARGE", "MYSTERY", "MIST", "NO_ROTATE", "SLOW" };

	// Fields

	protected string[] _spells;

	// Constructor

	public InstantSpellPickerFactory(string[] spells = null)
	{
		this._spells = spells;
		if(this._spells == null)
		{
			this._spells = DEFAULT_SPELLS;
		}
	}

    // Methods

	// Virtual
	public virtual AbstractSpellPicker CreateSpellPicker(GameModel gameModel)
	{
		return new InstantSpellPicker(gameModel, this._spells);
	}
}
