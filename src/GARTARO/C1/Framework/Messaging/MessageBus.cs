using System;
using System.Collections.Generic;

namespace GARTARO.C1.Framework.Messaging
{
    public interface IMessageBus
    {
        void Subscribe<T>(IHandleMessage<T> argHandler);

        void Unsubscribe<T>(IHandleMessage<T> argHandler);
    }

    /// <summary>
    /// Keeps the handlers of each message type and hands a published message to the handlers of
    /// its type alone. A handler is kept once however often it subscribes.
    /// </summary>
    public class MessageBus : IMessageBus
    {
        private readonly Dictionary<Type, List<object>> m_handlers = new Dictionary<Type, List<object>>();
        private readonly object m_lock = new object();

        public void Subscribe<T>(IHandleMessage<T> argHandler)
        {
            lock (m_lock)
            {
                if (!m_handlers.TryGetValue(typeof(T), out List<object> handlers))
                {
                    handlers = new List<object>();
                    m_handlers.Add(typeof(T), handlers);
                }
                if (!handlers.Contains(argHandler))
                {
                    handlers.Add(argHandler);
                }
            }
        }

        public void Unsubscribe<T>(IHandleMessage<T> argHandler)
        {
            lock (m_lock)
            {
                if (m_handlers.TryGetValue(typeof(T), out List<object> handlers))
                {
                    handlers.Remove(argHandler);
                }
            }
        }

        /// <summary>
        /// Hands the message to the handlers subscribed to T when it is published; a handler may
        /// subscribe or unsubscribe from inside Handle.
        /// </summary>
        public void Publish<T>(T argMessage)
        {
            object[] handlers;
            lock (m_lock)
            {
                if (!m_handlers.TryGetValue(typeof(T), out List<object> subscribed))
                {
                    return;
                }
                handlers = subscribed.ToArray();
            }

            foreach (IHandleMessage<T> handler in handlers)
            {
                handler.Handle(argMessage);
            }
        }
    }
}
