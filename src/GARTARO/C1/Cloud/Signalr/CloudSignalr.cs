/*
 * Keeps one process-wide SignalR hub connection and relays its events onto the message bus.
 * GetInstance creates the single instance lazily under a lock, and Connect builds and starts the
 * connection once. Later Connect calls return while a connection is stored. Incoming "onMessage"
 * payloads, reconnects and error closes are each broadcast as a COLiveSignalrEventMessage. A close
 * or a failed start clears the stored connection, so Connect can build a fresh one.
 */
using System;
using System.Threading.Tasks;
using GARTARO.C1.Core.Messaging;
using GARTARO.C1.Core.Messaging.ModelMessages;
using GARTARO.C1.Framework.Messaging;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json.Linq;
using GARTARO.C1.Cloud.Fetcher;

namespace GARTARO.C1.Cloud.Signalr
{
    public class CloudSignalr : ICloudSignalr, IDisposable
    {
        private HubConnection m_connection;
        private IMessageBusProvider m_messageBusProvider;

        private static object mutex = new object();
        private static CloudSignalr instance = null;

        public static CloudSignalr GetInstance(IMessageBusProvider argMessageBusProvider)
        {
            lock (mutex)
            {
                // Once the instance exists, the bus provider passed on later calls is not used.
                instance ??= new CloudSignalr(argMessageBusProvider);
                return instance;
            }
        }

        private CloudSignalr(IMessageBusProvider argMessageBusProvider)
        {
            m_messageBusProvider = argMessageBusProvider;
        }

        private static object mutexStart = new object();

        public void Connect(BriviVel.Cloud.SignalR argSignalR)
        {
            lock (mutexStart)
            {
                // Returns early whenever a connection is stored, including one whose start is
                // still pending.
                if (m_connection != null)
                {
                    return;
                }

                HubConnection connection = new HubConnectionBuilder()
                    .WithUrl(argSignalR.Url,
                        options =>
                        {
                            // The lambda reads AccessToken from the passed object each time the
                            // client asks for a token, reconnect attempts included.
                            options.AccessTokenProvider = () => Task.FromResult(argSignalR.AccessToken);
                        })
                    .WithAutomaticReconnect()
                    .Build();
                // Each hub message arriving under the "onMessage" method name is forwarded to
                // OnMessage as an untyped object.
                connection.On<object>("onMessage", OnMessage);
                connection.Reconnected += OnReconnect;
                connection.Closed += OnClosed;

                // The connection is stored before start completes, so concurrent Connect calls see
                // it and return. A failed start is handled like a close caused by an error, once the
                // connection is stored and unless another has replaced it.
                _ = connection.StartAsync().ContinueWith(argStart =>
                {
                    lock (mutexStart)
                    {
                        if (m_connection == connection)
                        {
                            OnClosed(argStart.Exception);
                        }
                    }
                }, TaskContinuationOptions.OnlyOnFaulted);
                
                // Assigned inside the same lock that the faulted continuation takes, so that
                // continuation cannot run its check before the connection is stored.
                m_connection = connection;
            }
        }

        private void OnMessage(object argMessage)
        {
            m_messageBusProvider.Broadcast(new COLiveSignalrEventMessage(
              COLiveSignalrEventMessage.SignalrEvent.MessageReceived,
              argMessage));
        }

        private Task OnReconnect(string argConnectionId)
        {
            m_messageBusProvider.Broadcast(new COLiveSignalrEventMessage(
              COLiveSignalrEventMessage.SignalrEvent.Reconnect,
              null));
            return Task.CompletedTask;
        }

        private Task OnClosed(Exception argError)
        {
            // The stored connection is cleared first, so a later Connect call builds a new one.
            CloseConnection();

            // A null error means a normal stop; only a close caused by an error is broadcast, as
            // Disconnected.
            if (argError != null)
            {
                m_messageBusProvider.Broadcast(new COLiveSignalrEventMessage(
                  COLiveSignalrEventMessage.SignalrEvent.MessageError,
                  CloudFetcherError.Disconnected));
            }

            return Task.CompletedTask;
        }

        private void CloseConnection()
        {
            if (m_connection == null)
            {
                return;
            }

            // Stop and dispose are started without being awaited, and the handlers are detached so
            // this connection raises no further reconnect or close events here.
            _ = m_connection.StopAsync();
            m_connection.Reconnected -= OnReconnect;
            m_connection.Closed -= OnClosed;

            _ = m_connection.DisposeAsync();
            // Resetting the field to null is what allows Connect to create a new connection.
            m_connection = null;
        }

        public void Dispose()
        {
            CloseConnection();
        }
    }
}
