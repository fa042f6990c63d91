namespace GARTARO.C1.Core.Messaging.ModelMessages
{
    /// <summary>
    /// A push-connection event on the message bus: a received message, an error or a reconnect,
    /// with the object that came with it.
    /// </summary>
    public class COLiveSignalrEventMessage
    {
        public enum SignalrEvent
        {
            MessageReceived,
            MessageError,
            Reconnect
        }

        public SignalrEvent Event { get; }
        public object EventObject { get; }

        public COLiveSignalrEventMessage(SignalrEvent argEvent, object argEventObject)
        {
            Event = argEvent;
            EventObject = argEventObject;
        }
    }
}
