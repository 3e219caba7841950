/// <summary>
/// Read-only record for one navigation menu item, holding a resource name, a language id and an
/// action id, all fixed at construction.
/// </summary>
public class NavigationMenuItemStruct
{
    // Fields

    public string resourceName { get; private set; }
    public string languageId { get; private set; }
    public string actionId { get; private set; }

    // Constructor

    public NavigationMenuItemStruct(string resourceName, string languageId, string actionId)
    {
        this.resourceName = resourceName;
        this.languageId = languageId;
        this.actionId = actionId;
    }
}
