public class InputViewManager : Singleton<InputViewManager>
{
    // Fields

    // Device views by index; an unknown device shows index 0.
    private static readonly string[] _DEVICE_VIEWS = new string[] { "KEYBOARD", "GAMEPAD" };

    public string currentDevice { get; private set; }

    // Constructor

    public InputViewManager()
    {
        this.currentDevice = _DEVICE_VIEWS[0];
    }

    // Methods

    // Views read the current device when they are shown, so force has nothing more to refresh.
    public void UpdateInputViews(string deviceName, bool force)
    {
        this.currentDevice = deviceName;
    }

    public void UpdateInputViews(int deviceIndex, bool force)
    {
        this.UpdateInputViews(_DEVICE_VIEWS[deviceIndex], force);
    }
}
