/*
 * Binds one message type to NetworkHub. When receive is true, the constructor registers a handler
 * that passes incoming messages to receiveMessage listeners. Send works whether or not receiving
 * is on.
 */
using System;
using UnityEngine.Networking;

public class NetworkMessageHelper<T> where T : MessageBase
{
    // Fields
    private short _msgType;
    private bool _receive;

    public event Action<MessageBase> receiveMessage;

    // Constructor
    public NetworkMessageHelper(short msgType, bool receive)
    {
        this._msgType = msgType;
        this._receive = receive;

        if (this._receive)
        {
            NetworkHub.RegisterHandler(this._msgType, this._HandleMessage);
        }
    }

    // Methods
    public void Send(T message)
    {
        NetworkHub.Send(this._msgType, message);
    }

    public void Cleanup()
    {
        if (this._receive)
        {
            NetworkHub.UnregisterHandler(this._msgType, this._HandleMessage);
            // Clearing the flag makes a second Cleanup do nothing.
            this._receive = false;
        }
    }

    private void _HandleMessage(MessageBase message)
    {
        if (this.receiveMessage != null)
        {
            this.receiveMessage(message);
        }
    }
}
