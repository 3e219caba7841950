/*
 * Network message carrying a wizard position, an action name and the controller id it came from;
 * all fields are read-only after construction.
 */
using UnityEngine.Networking;

public class ControllableWizardMessage : MessageBase
{
    // Fields
    public readonly float xPos;
    public readonly float yPos;
    public readonly string action;
    public readonly string controllerId;

    // Constructor
    public ControllableWizardMessage(float xPos, float yPos, string action, string controllerId)
    {
        this.xPos = xPos;
        this.yPos = yPos;
        this.action = action;
        this.controllerId = controllerId;
    }
}
