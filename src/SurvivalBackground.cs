/// <summary>
/// Background subclass that passes its camera and three names to the base class; its _AddLayers
/// adds nothing.
/// </summary>
public class SurvivalBackground : AbstractBackground
{
    // Constructor

    public SurvivalBackground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Background", "SurvivalBackgroundCamera", "SurvivalBackgroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
