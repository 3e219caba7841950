/// <summary>
/// Desert world foreground on the Foreground layer; it adds no layers of its own.
/// </summary>
public class DesertForeground : AbstractBackground
{
    // Constructor

    public DesertForeground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Foreground", "DesertForegroundCamera", "DesertForegroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
