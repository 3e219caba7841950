/// <summary>
/// Background for the finish line on the Background layer, with its own camera and container names;
/// it adds no layers.
/// </summary>
public class FinishLineBackground : AbstractBackground
{
    // Constructor

    public FinishLineBackground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Background", "FinishLineBackgroundCamera", "FinishLineBackgroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
