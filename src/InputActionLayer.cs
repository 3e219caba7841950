/*
 * Hands input out to listeners. SendAction raises action and SendRawInput raises rawInput, each
 * only when it has listeners. The InputOverride is stored with the layer.
 */
using System;

public class InputActionLayer
{
    // Fields

    public event Action<string, float> action;
    public event Action<string, string, string, float> rawInput;

    public InputOverride inputOverride { get; private set; }

    // Controller id of the input being handed out, for listeners of the bare action id.
    public string controllerId { get; private set; }

    // Constructor

    public InputActionLayer(InputOverride inputOverride)
    {
        this.inputOverride = inputOverride;
    }

    // Methods

    public void SendAction(string actionId, string controllerId, float value)
    {
        // Set before the events fire and left in place afterwards, so handlers can read which
        // controller sent the action.
        this.controllerId = controllerId;

        if (this.action != null)
        {
            this.action(actionId, value);
        }

        if (!string.IsNullOrEmpty(controllerId) && this.action != null)
        {
            // A second call with the controller id appended lets listeners target one controller:
            // "JUMP" from controller "2" also arrives as "JUMP2".
            this.action(actionId + controllerId, value);
        }
    }

    public void SendRawInput(string inputMethodId, string inputId, string controllerId, float value)
    {
        if (this.rawInput != null)
        {
            this.rawInput(inputMethodId, inputId, controllerId, value);
        }
    }
}
