/// <summary>
/// Background subclass that passes its camera and three names to the base class; its _AddLayers
/// adds nothing.
/// </summary>
public class RaceBackground : AbstractBackground
{
    // Constructor

    public RaceBackground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Background", "RaceBackgroundCamera", "RaceBackgroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
