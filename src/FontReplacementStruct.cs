/// <summary>
/// Read-only pair of resource names: a font and an optional font material, which is null when not
/// supplied.
/// </summary>
public class FontReplacementStruct
{
    public FontReplacementStruct(string fontResourceIn, string fontMaterialResourceIn = null)
    {
        this.fontResource = fontResourceIn;
        this.fontMaterialResource = fontMaterialResourceIn;
    }

    public string fontResource
    {
        get; private set;
    }

    public string fontMaterialResource
    {
        get; private set;
    }
}
