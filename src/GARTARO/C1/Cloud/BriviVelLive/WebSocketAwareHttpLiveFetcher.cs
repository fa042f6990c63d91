/*
 * Extends LiveFetcher so that session events pushed over SignalR reach the caller's callbacks.
 * Create, Resume and SetupSignalR store the message, error and reconnect callbacks in fields and
 * then connect the SignalR instance returned by m_signalrFactory; for Create and Resume this
 * happens only after the HTTP call succeeds. Events arrive from the global message bus as
 * COLiveSignalrEventMessage, which the constructor subscribes to, and Handle dispatches each one
 * to the stored callbacks. The fields are shared, so whichever of Create, Resume or SetupSignalR
 * ran last decides which callbacks receive events. Delete and Dispose unsubscribe and clear them.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using BriviVel.Cloud;
using GARTARO.C1.Cloud.Fetcher;
using GARTARO.C1.Cloud.Signalr;
using GARTARO.C1.Core.Messaging;
using GARTARO.C1.Core.Messaging.ModelMessages;
using GARTARO.C1.Framework;
using GARTARO.C1.Framework.Messaging;
using GARTARO.C1.IdentityManagement.Interfaces;

namespace GARTARO.C1.Cloud.BriviVelLive
{
    public class WebSocketAwareHttpLiveFetcher : LiveFetcher, IHandleMessage<COLiveSignalrEventMessage>, IIdentifiable
    {
        /// <summary>
        /// A fresh Guid is generated for each instance, which satisfies IIdentifiable.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();

        private Func<IMessageBusProvider, ICloudSignalr> m_signalrFactory;
        private IMessageBusProvider m_messageBusProvider;

        private Action<CloudFetcherError> m_onError;
        /// <summary>
        /// Takes the raw event object; each setter wraps the caller's Action&lt;Message&gt; so that
        /// the object's ToString text is parsed into a Message, and the event is dropped if parsing
        /// yields null.
        /// </summary>
        private Action<object> m_onMessage;
        private Action m_onReconnect;

        public WebSocketAwareHttpLiveFetcher(Func<IMessageBusProvider, ICloudSignalr> argFactory,
            HttpClient argHttpClient, ITokenFetcherFactory argTokenFetcherFactory, ICloudFetcherInfoProvider argInfoProvider, IMessageBusProvider argMessageBusProvider)
            : base(argHttpClient, argTokenFetcherFactory, argInfoProvider)
        {
            m_signalrFactory = argFactory;
            m_messageBusProvider = argMessageBusProvider;
            // The subscription happens here and nowhere else, so after UnsubscribeFromEvents runs
            // the instance gets no more bus events, even if Create is called again.
            m_messageBusProvider.GlobalBus.Subscribe<COLiveSignalrEventMessage>(this);
        }

        /// <summary>
        /// Uses CloudSignalr.GetInstance as the factory, the process-wide
        /// LiveHttpClient.HttpClient, and a new TokenFetcherFactory built from the info provider's
        /// identity manager and UI culture.
        /// </summary>
        public WebSocketAwareHttpLiveFetcher(ICloudFetcherInfoProvider argInfoProvider, IFetcherActionProvider argFetcherActionProvider, string[] argScopes, IMessageBusProvider argMessageBusProvider) 
            : this(CloudSignalr.GetInstance, LiveHttpClient.HttpClient, new TokenFetcherFactory(argInfoProvider.IdentityManager, argInfoProvider.UiCulture, argFetcherActionProvider, argScopes), argInfoProvider, argMessageBusProvider) { }

        public override async Task Create(CreateRequest argRequest, Action<CreateResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, Action<Message> argOnMessage,
            Action argOnReconnect, Dictionary<string, string> argAnalyticsCustomHeader = null)
        {
            m_onMessage = argMessage =>
            {
                var message = m_parser.Parse<Message>(argMessage.ToString());

                if(message != null)
                    argOnMessage?.Invoke(message);
            };

            // The callbacks are stored before the HTTP call so they are in place when the
            // connection opened in the success callback starts delivering events.
            m_onError = argOnError;
            m_onReconnect = argOnReconnect;

            // Null message and reconnect callbacks go to the base, because events are routed
            // through the bus handler instead.
            await base.Create(argRequest, argCreateResponse =>
            {
                // Connect runs before the caller's success callback, so the caller sees a session
                // that is already wired for events.
                m_signalrFactory(m_messageBusProvider).Connect(argCreateResponse.Signalr);
                argOnSuccess(argCreateResponse);
            }, argOnError, null, null, argAnalyticsCustomHeader);
        }

        /// <summary>
        /// Same flow as Create, but it connects with the SignalR details from the resume response.
        /// </summary>
        public override async Task Resume(ResumeRequest argRequest, Action<ResumeResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, Action<Message> argOnMessage,
            Action argOnReconnect, Dictionary<string, string> argAnalyticsCustomHeader = null)
        {
            m_onMessage = argMessage =>
            {
                var message = m_parser.Parse<Message>(argMessage.ToString());

                if(message != null)
                    argOnMessage?.Invoke(message);
            };

            m_onError = argOnError;
            m_onReconnect = argOnReconnect;

            await base.Resume(argRequest, argResumeResponse =>
            {
                m_signalrFactory(m_messageBusProvider).Connect(argResumeResponse.Signalr);
                argOnSuccess(argResumeResponse);
            }, argOnError, null, null, argAnalyticsCustomHeader);
        }

        public override async Task Delete(DeleteRequest argRequest, Action<DeleteResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, Dictionary<string, string> argAnalyticsCustomHeader = null)
        {
            await base.Delete(argRequest, argDeleteResponse =>
            {
                // Unsubscribes only after a successful delete; after a failed one the callbacks
                // stay active.
                UnsubscribeFromEvents();
                argOnSuccess(argDeleteResponse);
            }, argOnError, argAnalyticsCustomHeader);
        }

        public override void SetupSignalR(SignalR argSignalR, Action<Message> argOnMessage,
            Action<CloudFetcherError> argOnError, Action argOnReconnect)
        {
            m_onMessage = argMessage =>
            {
                var message = m_parser.Parse<Message>(argMessage.ToString());

                if(message != null)
                    argOnMessage?.Invoke(message);
            };

            m_onError = argOnError;
            m_onReconnect = argOnReconnect;

            // Connects at once with no HTTP request, using SignalR details the caller supplies.
            m_signalrFactory(m_messageBusProvider).Connect(argSignalR);
        }

        private void UnsubscribeFromEvents()
        {
            m_messageBusProvider.GlobalBus.Unsubscribe<COLiveSignalrEventMessage>(this);

            m_onMessage = null;
            m_onError = null;
            m_onReconnect = null;
        }

        public override void Dispose()
        {
            UnsubscribeFromEvents();
        }

        void IHandleMessage<COLiveSignalrEventMessage>.Handle(COLiveSignalrEventMessage argMessage)
        {
            // Events other than these three are ignored.
            switch(argMessage.Event)
            {
                case COLiveSignalrEventMessage.SignalrEvent.MessageReceived:
                    // The is-object pattern only filters out a null EventObject; any other value
                    // goes on to m_onMessage.
                    if(argMessage.EventObject is object eoMessage)
                    {
                        // The handlers are null before the first Create, Resume or SetupSignalR
                        // and after unsubscribing, so each call is guarded.
                        if(m_onMessage != null)
                            m_onMessage(eoMessage);
                    }
                    break;

                case COLiveSignalrEventMessage.SignalrEvent.MessageError:
                    // An error event whose object is not a CloudFetcherError is dropped silently.
                    if(argMessage.EventObject is CloudFetcherError eoError)
                    {
                        if(m_onError != null)
                            m_onError(eoError);
                    }
                    break;

                case COLiveSignalrEventMessage.SignalrEvent.Reconnect:
                    if(m_onReconnect != null)
                        m_onReconnect();
                    break;
            }
        }
    }
}
