using UnityEngine;

public class DesertGradientsLayer : AbstractBackgroundLayer
{
    // Properties

    public int order { get; private set; }
    public string resourceName { get; private set; }

    // Constructor

    public DesertGradientsLayer(Camera camera, string layerName, int order, string resourceName)
        : base(camera, LayerMask.NameToLayer(layerName), _Instantiate(resourceName))
    {
        this.order = order;
        this.resourceName = resourceName;
    }

    // Methods

    private static GameObject _Instantiate(string resourceName)
    {
        if (!ResourceManager.instance.ResourceExists(resourceName))
        {
            return null;
        }
        return ResourceManager.instance.InstantiateByName(resourceName, Vector3.zero, null);
    }
}
