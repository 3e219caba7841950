/// <summary>
/// Background subclass that hands its camera and three names to the base class and adds no layers
/// of its own.
/// </summary>
public class LoserHighlightBackground : AbstractBackground
{
    // Constructor

    public LoserHighlightBackground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Background", "LoserHighlightBackgroundCamera", "LoserHighlightBackgroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
