using System;
using System.Collections.Generic;

public class InputActionManager : Singleton<InputActionManager>
{
    // Fields

    // Bottom to top.
    private List<InputActionLayer> _layers = new List<InputActionLayer>();

    // Methods

    public InputActionLayer GetNewInputLayer(InputOverride inputOverride = InputOverride.NONE)
    {
        InputActionLayer layer = new InputActionLayer(inputOverride);
        this._layers.Add(layer);
        return layer;
    }

    public void ClearInputLayer(InputActionLayer layer)
    {
        this._layers.Remove(layer);
    }

    public void SendAction(string actionId, string controllerId, float value)
    {
        this._Send(layer => layer.SendAction(actionId, controllerId, value));
    }

    public void SendRawInput(string inputMethodId, string inputId, string controllerId, float value)
    {
        this._Send(layer => layer.SendRawInput(inputMethodId, inputId, controllerId, value));
    }

    // From the top down to the first BLOCK_OTHERS layer, taken before any handler runs.
    private void _Send(Action<InputActionLayer> send)
    {
        List<InputActionLayer> receivers = new List<InputActionLayer>();

        for (int i = this._layers.Count - 1; i >= 0; i--)
        {
            receivers.Add(this._layers[i]);

            if (this._layers[i].inputOverride == InputOverride.BLOCK_OTHERS)
            {
                break;
            }
        }

        foreach (InputActionLayer layer in receivers)
        {
            // A handler may clear a layer further down while the input is handed out.
            if (this._layers.Contains(layer))
            {
                send(layer);
            }
        }
    }
}
