/// <summary>
/// DataModelFloat for tower height that starts at 0 unless a value is given.
/// </summary>
public class TowerHeightModel : DataModelFloat
{
    // Constructor

    public TowerHeightModel(float value = 0)
        : base(value)
    {
    }
}
