/// <summary>
/// Base for selectable items, holding an id and a name that are set once in the constructor.
/// </summary>
public class SelectModel
{
    // Fields

    public string id { get; private set; }
    public string name { get; private set; }

    // Constructor

    public SelectModel(string id, string name, string resourceName)
    {
        this.id = id;
        this.name = name;
    }
}
