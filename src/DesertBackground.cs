/// <summary>
/// Desert world background on the Background layer; it adds no layers of its own.
/// </summary>
public class DesertBackground : AbstractBackground
{
    // Constructor

    public DesertBackground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Background", "DesertBackgroundCamera", "DesertBackgroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
