/// <summary>
/// Foreground subclass that passes its camera and three names to the base class; its _AddLayers
/// adds nothing.
/// </summary>
public class MistForeground : AbstractBackground
{
    // Constructor

    public MistForeground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Foreground", "MistForegroundCamera", "MistForegroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
