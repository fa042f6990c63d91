namespace GARTARO.C1.Framework.Messaging
{
    /// <summary>
    /// Receives the bus messages of type T it is subscribed to.
    /// </summary>
    public interface IHandleMessage<in T>
    {
        void Handle(T argMessage);
    }
}
