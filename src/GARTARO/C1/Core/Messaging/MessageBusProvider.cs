using GARTARO.C1.Framework.Messaging;

namespace GARTARO.C1.Core.Messaging
{
    public interface IMessageBusProvider
    {
        IMessageBus GlobalBus { get; }

        /// <summary>
        /// Hands the message to each handler subscribed to its type on the global bus.
        /// </summary>
        void Broadcast<T>(T argMessage);
    }

    /// <summary>
    /// The plain provider: one global bus for everything broadcast through it.
    /// </summary>
    public class MessageBusProvider : IMessageBusProvider
    {
        private readonly MessageBus m_globalBus = new MessageBus();

        public IMessageBus GlobalBus => m_globalBus;

        public void Broadcast<T>(T argMessage)
        {
            m_globalBus.Publish(argMessage);
        }
    }
}
