// Stand-in for the CodeControl message bus (not its code): the base class of every message, and the
// static listener registry that joins the controllers.
using System;
using System.Collections.Generic;

namespace CodeControl
{
    public class Message
    {
        static readonly Dictionary<Type, List<Delegate>> listeners = new Dictionary<Type, List<Delegate>>();

        public static void AddListener<T>(Action<T> handler) where T : Message
        {
            if (!listeners.TryGetValue(typeof(T), out List<Delegate> handlers))
            {
                listeners[typeof(T)] = handlers = new List<Delegate>();
            }
            handlers.Add(handler);
        }

        public static void RemoveListener<T>(Action<T> handler) where T : Message
        {
            if (listeners.TryGetValue(typeof(T), out List<Delegate> handlers))
            {
                handlers.Remove(handler);
            }
        }

        /// <summary>
        /// Calls, in the order they were added, the handlers listening when the send starts.
        /// </summary>
        public static void Send<T>(T message) where T : Message
        {
            if (listeners.TryGetValue(typeof(T), out List<Delegate> handlers))
            {
                foreach (Action<T> handler in handlers.ToArray())
                {
                    handler(message);
                }
            }
        }

        internal static void RemoveAllListeners()
        {
            listeners.Clear();
        }
    }
}
