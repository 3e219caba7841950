/// <summary>
/// Foreground subclass that passes its camera and three names to the base class; its _AddLayers
/// adds nothing.
/// </summary>
public class RaceForeground : AbstractBackground
{
    // Constructor

    public RaceForeground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Foreground", "RaceForegroundCamera", "RaceForegroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
