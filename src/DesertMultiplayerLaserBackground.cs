/// <summary>
/// Background for the desert multiplayer laser mode, with its own camera and container names on the
/// Background layer; it adds no layers.
/// </summary>
public class DesertMultiplayerLaserBackground : AbstractBackground
{
    // Constructor

    public DesertMultiplayerLaserBackground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Background", "DesertMultiplayerLaserBackgroundCamera", "DesertMultiplayerLaserBackgroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
