/*
 * Reads and writes one int, stored as a string under a key.
 */
using System.Collections.Generic;

public class DataModelInt
{
    // Fields
    public int value { get; set; }

    // Methods
    public void Read(Dictionary<string, string> data, string key)
    {
        string text;
        // A missing key leaves the value unchanged; text that is not a number makes int.Parse
        // throw.
        if (data.TryGetValue(key, out text))
        {
            this.value = int.Parse(text);
        }
    }

    public void Write(Dictionary<string, string> data, string key)
    {
        data[key] = this.value.ToString();
    }
}
