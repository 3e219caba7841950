/// <summary>
/// Base for game controllers, carrying an id fixed at construction.
/// </summary>
public class AbstractGameController
{
    // Properties

    public string id { get; private set; }

    // Constructor

    public AbstractGameController(string id)
    {
        this.id = id;
    }
}
