/// <summary>
/// Spell name strings in three static arrays: fifteen regular spells, two super spells and one
/// super duper spell.
/// </summary>
public static class SpellName
{
    // Constants

    public static readonly string[] REGULAR_SPELLS = { "AUTO_BUILD", "EXTRA_LIFE", "IVY", "PETRIFY", "MINIBASE",
        "AUTO_ROTATE", "BUBBLE", "FAST", "GRASSY", "ICE", "LARGE", "MYSTERY", "MIST", "NO_ROTATE", "SLOW" };
    public static readonly string[] SUPER_SPELLS = { "SUPER_LARGE", "SUPER_IVY" };
    public static readonly string[] SUPER_DUPER_SPELLS = { "SUPER_DUPER_LARGE" };
}
