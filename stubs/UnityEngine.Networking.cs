// A plain stand-in for the Unity networking module: it carries messages between the peers of this one process.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public abstract class MessageBase
    {
    }

    public static class NetworkHub
    {
        private static Dictionary<short, Action<MessageBase>> _handlers = new Dictionary<short, Action<MessageBase>>();
        private static List<KeyValuePair<short, MessageBase>> _queue = new List<KeyValuePair<short, MessageBase>>();

        public static bool connected { get; private set; }

        public static void Connect() { connected = true; }

        public static void RegisterHandler(short msgType, Action<MessageBase> handler) { _handlers[msgType] = _handlers.GetValueOrDefault(msgType) + handler; }
        public static void UnregisterHandler(short msgType, Action<MessageBase> handler) { _handlers[msgType] = _handlers.GetValueOrDefault(msgType) - handler; }
        /// <summary>
        /// Send works even before Connect here, while Unity's networking client refuses to send
        /// when not connected. Handlers see the message at the next EngineHost.Step.
        /// </summary>
        public static void Send(short msgType, MessageBase msg) { _queue.Add(new KeyValuePair<short, MessageBase>(msgType, msg)); }

        public static void Reset()
        {
            _handlers.Clear();
            _queue.Clear();
            connected = false;
        }

        internal static void Deliver()
        {
            KeyValuePair<short, MessageBase>[] queue = _queue.ToArray();
            _queue.Clear();
            foreach (KeyValuePair<short, MessageBase> m in queue) {
                _handlers.GetValueOrDefault(m.Key)?.Invoke(m.Value);
            }
        }
    }
}
