using System;

public class DataModelFloat
{
    // Fields

    private float _value;

    public event Action change;

    // Constructor

    public DataModelFloat(float value = 0)
    {
        this._value = value;
    }

    // Properties

    public float value
    {
        get { return this._value; }
        set
        {
            this._value = value;
            if (this.change != null)
            {
                this.change();
            }
        }
    }
}
