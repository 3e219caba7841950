/// <summary>
/// Background for the desert single player laser mode, with its own camera and container names on
/// the Background layer; it adds no layers.
/// </summary>
public class DesertSinglePlayerLaserBackground : AbstractBackground
{
    // Constructor

    public DesertSinglePlayerLaserBackground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Background", "DesertSinglePlayerLaserBackgroundCamera", "DesertSinglePlayerLaserBackgroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
