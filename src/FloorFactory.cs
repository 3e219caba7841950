/// <summary>
/// Holds the floor resource name and width, both fixed at construction.
/// </summary>
public class FloorFactory
{
    // Properties

    public string resourceName { get; private set; }
    public float width { get; private set; }

    // Constructor

    public FloorFactory(string resourceName, float width)
    {
        this.resourceName = resourceName;
        this.width = width;
    }
}
