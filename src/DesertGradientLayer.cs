using UnityEngine;

public class DesertGradientLayer : AbstractBackgroundLayer
{
    // Properties

    public int topColor { get; private set; }
    public int bottomColor { get; private set; }

    // Constructor

    public DesertGradientLayer(Camera camera, int topColor, int bottomColor)
        : base(camera, camera.gameObject.layer)
    {
        this.topColor = topColor;
        this.bottomColor = bottomColor;
    }
}
