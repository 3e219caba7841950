// Plain stand-in for the InControl input device library, written from the project's calls.
namespace InControl
{
    public class InputDevice
    {
        public InputDevice(string name)
        {
            this.Name = name;
        }

        public string Name { get; }
    }
}
