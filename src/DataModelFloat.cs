/// <summary>
/// Wraps a float value, zero unless another start value is given.
/// </summary>
public class DataModelFloat
{
    // Properties

    public float value { get; set; }

    // Constructor

    public DataModelFloat(float value = 0)
    {
        this.value = value;
    }
}
