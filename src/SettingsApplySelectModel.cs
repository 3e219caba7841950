/// <summary>
/// Holds an on/off flag for a settings select item and raises change, passing itself, on each
/// assignment.
/// </summary>
public class SettingsApplySelectModel : SettingsItemSelectModel
{
    public SettingsApplySelectModel(string idIn, string nameIn, string resourceNameIn = null) : base(idIn, nameIn, resourceNameIn) { }
    public event System.Action<SettingsApplySelectModel> change;

    #region FIELD
    private bool _enabled;
    #endregion

    #region PROPERTY
    public bool enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            _SetEnabled(value);
        }
    }
    #endregion

    void _OnChange()
    {
        if (change != null)
        {
            change(this);
        }
    }

    /// <summary>
    /// Stores before notifying so handlers read the new value; fires even if the value is
    /// unchanged.
    /// </summary>
    void _SetEnabled(bool value)
    {
        this._enabled = value;
        _OnChange();
    }
}
