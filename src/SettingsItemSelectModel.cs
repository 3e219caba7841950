/// <summary>
/// Select model for settings items that passes its arguments to SelectModel and adds nothing.
/// </summary>
public class SettingsItemSelectModel : SelectModel
{
    // Constructor

    public SettingsItemSelectModel(string id, string name, string resourceName) : base(id, name, resourceName)
    {
    }
}
