/// <summary>
/// Winner-highlight background that passes its camera and three names to AbstractBackground and
/// adds no layers of its own.
/// </summary>
public class WinnerHighlightBackground : AbstractBackground
{
    // Constructor

    public WinnerHighlightBackground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Background", "WinnerHighlightBackgroundCamera", "WinnerHighlightBackgroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
