/// <summary>
/// Wraps an array of spell names; params lets callers list the names directly.
/// </summary>
public class SpellSet
{
    // Properties

    public string[] spells { get; private set; }

    // Constructor

    public SpellSet(params string[] spells)
    {
        this.spells = spells;
    }
}
