// A plain stand-in for the Unity networking module: it carries messages between the peers of this one process.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Networking
{
    public abstract class MessageBase
    {
    }

    public static class NetworkHub
    {
        private static Dictionary<short, List<Action<MessageBase>>> _handlers = new Dictionary<short, List<Action<MessageBase>>>();
        private static List<KeyValuePair<short, MessageBase>> _queue = new List<KeyValuePair<short, MessageBase>>();

        public static bool connected { get; private set; }

        public static void Connect() { connected = true; }
        public static void Disconnect() { connected = false; }

        public static void RegisterHandler(short msgType, Action<MessageBase> handler)
        {
            if (!_handlers.ContainsKey(msgType)) {
                _handlers[msgType] = new List<Action<MessageBase>>();
            }
            _handlers[msgType].Add(handler);
        }

        public static void UnregisterHandler(short msgType, Action<MessageBase> handler)
        {
            if (_handlers.ContainsKey(msgType)) {
                _handlers[msgType].Remove(handler);
            }
        }

        public static void Send(short msgType, MessageBase msg)
        {
            _queue.Add(new KeyValuePair<short, MessageBase>(msgType, msg));
        }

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
                if (_handlers.ContainsKey(m.Key)) {
                    foreach (Action<MessageBase> handler in _handlers[m.Key].ToArray()) {
                        handler(m.Value);
                    }
                }
            }
        }
    }
}
