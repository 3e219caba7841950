using System;
using UnityEngine;

/// <summary>
/// One bindable action: its id is the action id, its name the language id of its label.
/// </summary>
public class KeybindingItemSelectModel : SelectModel
{
    // Fields

    public event Action change;

    private KeyCode _inputId;
    private KeyCode _defaultInputId;

    public string inputMethodId { get; private set; }

    // Raises change on every assignment.
    public KeyCode inputId
    {
        get
        {
            return this._inputId;
        }
        set
        {
            this._inputId = value;

            if (this.change != null)
            {
                this.change();
            }
        }
    }

    // Constructor

    public KeybindingItemSelectModel(string actionId, string nameLanguageId, string inputMethodId, KeyCode defaultInputId) : base(actionId, nameLanguageId, null)
    {
        this.inputMethodId = inputMethodId;
        this._defaultInputId = defaultInputId;
        this._inputId = defaultInputId;
    }

    // Methods

    // Moves the input mapping along, as a rebind does, so the default key works at once.
    public void Reset()
    {
        InputManager inputManager = MonoBehaviourSingleton<InputManager>.instance;
        inputManager.UnMapInput(this.inputMethodId, this._inputId.ToString(), this.id);
        this.inputId = this._defaultInputId;
        inputManager.MapInput(this.inputMethodId, this._inputId.ToString(), this.id);
    }
}
