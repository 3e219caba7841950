/// <summary>
/// Survival-mode foreground that passes its camera and three names to AbstractBackground and adds
/// no layers of its own.
/// </summary>
public class SurvivalForeground : AbstractBackground
{
    // Constructor

    public SurvivalForeground(ZoomableCamera zoomableCamera)
        : base(zoomableCamera, "Foreground", "SurvivalForegroundCamera", "SurvivalForegroundContainer")
    {
    }

    // Methods

    protected override void _AddLayers()
    {
    }
}
