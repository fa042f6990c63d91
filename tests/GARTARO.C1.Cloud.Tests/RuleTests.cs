/*
 * Checks the rules of several cloud classes by feeding them canned HTTP responses from
 * RecordingHandler and by broadcasting events on a MessageBusProvider. PushCallbackTests
 * implements ICloudSignalr itself and hands the fetcher a factory that returns the test object, so
 * a connect is only recorded and the callbacks are reached through bus broadcasts.
 * SignalrStartTests shares StandInFixture's server and bus, and polls for errors that arrive on
 * other threads. TourTests and the token provider test implement the logger interfaces to count
 * what gets logged. xUnit builds a new class instance for each test, so the list and counter
 * fields start empty every time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using BriviVel.Cloud;
using GARTARO.C1.Cloud.BriviVelLive;
using GARTARO.C1.Cloud.CloudSync;
using GARTARO.C1.Cloud.Fetcher;
using GARTARO.C1.Cloud.Fetcher.ErrorHandling;
using GARTARO.C1.Cloud.Instructions;
using GARTARO.C1.Cloud.Signalr;
using GARTARO.C1.Cloud.Touring;
using GARTARO.C1.Core.Messaging;
using GARTARO.C1.Core.Messaging.ModelMessages;
using GARTARO.C1.Framework.Messaging;
using GARTARO.C1.IdentityManagement.ActivationResults;
using Newtonsoft.Json.Linq;
using Xunit;
using LiveSignalr = GARTARO.C1.Cloud.BriviVelLive.Signalr.CloudSignalr;
using SignalrEvent = GARTARO.C1.Core.Messaging.ModelMessages.COLiveSignalrEventMessage.SignalrEvent;

namespace GARTARO.C1.Cloud.Tests
{
    /// <summary>
    /// The push callbacks of WebSocketAwareHttpLiveFetcher, fed through the message bus.
    /// </summary>
    public class PushCallbackTests : ICloudSignalr
    {
        /// <summary>
        /// Holds every SignalR passed to Connect, so a single entry means the fetcher connected
        /// exactly once.
        /// </summary>
        private readonly List<SignalR> m_connected = new List<SignalR>();
        /// <summary>
        /// Each test gets its own bus, so its broadcasts cannot reach fetchers built by other
        /// tests.
        /// </summary>
        private readonly MessageBusProvider m_bus = new MessageBusProvider();
        private readonly List<Message> m_messages = new List<Message>();
        private readonly List<CloudFetcherError> m_errors = new List<CloudFetcherError>();
        /// <summary>
        /// Counts calls of the reconnect callback.
        /// </summary>
        private int m_reconnects;

        /// <summary>
        /// Only records the connection; no hub is opened.
        /// </summary>
        void ICloudSignalr.Connect(SignalR argSignalR) => m_connected.Add(argSignalR);

        /// <summary>
        /// Nothing to release, because Connect opens nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
        }

        /// <summary>
        /// The factory `b =&gt; this` ignores the bus it is given, so every connection the fetcher
        /// asks for is this test object. The token factory always supplies "token".
        /// </summary>
        private WebSocketAwareHttpLiveFetcher Fetcher(RecordingHandler argHandler)
        {
            return new WebSocketAwareHttpLiveFetcher(b => this, argHandler.Client(), new FixedTokenFetcherFactory("token"), new InfoProvider(), m_bus);
        }

        [Fact]
        public async Task ReconnectAndConnectionFailure_ReachTheCallbacksOfCreate()
        {
            // The canned reply carries a signalr url, which the test expects Create to pass on to
            // Connect.
            using var fetcher = Fetcher(new RecordingHandler(HttpStatusCode.OK, "{\"signalr\":{\"url\":\"http://hub.test/\"}}"));
            // Create takes its callbacks in this order: result (ignored here), errors, messages,
            // reconnect.
            await fetcher.Create(new CreateRequest(), r => { }, m_errors.Add, m_messages.Add, () => m_reconnects++);

            // A Reconnect event carries a null payload, while MessageError carries the error
            // itself.
            m_bus.Broadcast(new COLiveSignalrEventMessage(SignalrEvent.Reconnect, null));
            m_bus.Broadcast(new COLiveSignalrEventMessage(SignalrEvent.MessageError, CloudFetcherError.Disconnected));

            // Assert.Single fails if Create connected zero times or more than once.
            Assert.Equal("http://hub.test/", Assert.Single(m_connected).Url);
            Assert.Equal(1, m_reconnects);
            Assert.Equal(new[] { CloudFetcherError.Disconnected }, m_errors);
        }

        [Fact]
        public void SetupSignalR_BindsTheCallbacksWithoutCreate()
        {
            var handler = new RecordingHandler(HttpStatusCode.OK);
            using var fetcher = Fetcher(handler);
            // SetupSignalR takes messages before errors, which is the reverse of Create's order.
            fetcher.SetupSignalR(new SignalR { Url = "http://hub.test/" }, m_messages.Add, m_errors.Add, () => m_reconnects++);

            // The payload is a JsonElement, which the test expects to turn into a Message whose
            // Uuid is "m1".
            m_bus.Broadcast(new COLiveSignalrEventMessage(SignalrEvent.MessageReceived, JsonDocument.Parse("{\"uuid\":\"m1\"}").RootElement));

            Assert.Single(m_connected);
            Assert.Equal("m1", Assert.Single(m_messages).Uuid);
            // No request was sent, so SetupSignalR binds the callbacks without calling the
            // service.
            Assert.Empty(handler.Requests);
        }
    }

    /// <summary>
    /// A hub connection whose start fails, through both CloudSignalr classes.
    /// </summary>
    [Collection(StandInCollection.Name)]
    public class SignalrStartTests
    {
        /// <summary>
        /// One fixture instance is shared by every class in the collection, so its hub connection
        /// and bus outlive this test.
        /// </summary>
        private readonly StandInFixture m_fixture;
        /// <summary>
        /// Error callbacks may run on other threads, so additions and snapshots take a lock on the
        /// list.
        /// </summary>
        private readonly List<CloudFetcherError> m_errors = new List<CloudFetcherError>();

        public SignalrStartTests(StandInFixture argFixture)
        {
            m_fixture = argFixture;
        }

        /// <summary>
        /// A hub URL under the server's base address at which the tests expect a start to fail with
        /// Disconnected.
        /// </summary>
        private SignalR NoHub => new SignalR { Url = new Uri(m_fixture.Server.BaseAddress, "no-hub").ToString() };

        private void OnError(CloudFetcherError argError)
        {
            lock (m_errors) m_errors.Add(argError);
        }

        /// <summary>
        /// Polls every 100 ms for at most 50 rounds (about 5 seconds) and then returns whatever has
        /// arrived. On a timeout it returns fewer than argCount errors, so the assertion fails and
        /// shows the actual list.
        /// </summary>
        private async Task<CloudFetcherError[]> ErrorsOnceThereAre(int argCount)
        {
            for (int wait = 0; wait < 50 && m_errors.Count < argCount; wait++)
            {
                await Task.Delay(100);
            }
            lock (m_errors) return m_errors.ToArray();
        }

        [Fact]
        public async Task FailedStart_IsReportedAndTheNextConnectStartsAfresh()
        {
            using var fetcher = m_fixture.LiveFetcher();
            // Disposes the shared CloudSignalr instance first, so no connection left by an earlier
            // test in the collection affects this one.
            CloudSignalr.GetInstance(m_fixture.MessageBusProvider).Dispose();

            // Null message and reconnect callbacks leave only the error path to exercise.
            fetcher.SetupSignalR(NoHub, null, OnError, null);
            // Waiting for the first failure makes the second SetupSignalR follow a failed start. A
            // second Disconnected then shows that the next connect started afresh.
            await ErrorsOnceThereAre(1);
            fetcher.SetupSignalR(NoHub, null, OnError, null);

            Assert.Equal(new[] { CloudFetcherError.Disconnected, CloudFetcherError.Disconnected }, await ErrorsOnceThereAre(2));
        }

        [Fact]
        public async Task OlderConnection_FailedStartReachesTheErrorCallback()
        {
            // LiveSignalr is the BriviVelLive CloudSignalr, built directly from callbacks with no
            // message bus.
            using var signalr = new LiveSignalr(NoHub, m => { }, OnError, () => { });
            signalr.Start();

            Assert.Equal(new[] { CloudFetcherError.Disconnected }, await ErrorsOnceThereAre(1));
        }
    }

    /// <summary>
    /// TourFetcher's logging of statuses and failures, and the tour request body.
    /// </summary>
    public class TourTests : ITourFetcherErrorLogger
    {
        /// <summary>
        /// The status codes passed to LogTourFetchError, in order.
        /// </summary>
        private readonly List<HttpStatusCode> m_statuses = new List<HttpStatusCode>();
        private int m_httpExceptions;
        private int m_genericExceptions;

        void ITourFetcherErrorLogger.LogTourFetchError(HttpStatusCode argStatusCode, string argResponseMessage) => m_statuses.Add(argStatusCode);

        void ITourFetcherErrorLogger.LogHttpRequestException(HttpRequestException argHttpRequestException) => m_httpExceptions++;

        void ITourFetcherErrorLogger.LogGenericException(Exception argException) => m_genericExceptions++;

        /// <summary>
        /// Fixed trial and platform values; only TourRequest differs between the two shared
        /// instances.
        /// </summary>
        private class Info : InfoProvider, ITourFetcherInfoProvider
        {
            public int TrialDaysLeft => 5;
            public bool IsTrial => true;
            public string Platform => "linux";
            public int ApplicationVariant => 2;
            public TourRequest TourRequest { get; set; }
        }

        /// <summary>
        /// s_general asks for the openedCO situation, and s_specific names a tour. The body test
        /// expects the named tour to become calledForSpecificTour.
        /// </summary>
        private static readonly Info s_general = new Info { TourRequest = new TourRequest(TourSituation.openedCO) };
        private static readonly Info s_specific = new Info { TourRequest = new TourRequest("named") };

        private Task<string> Fetch(RecordingHandler argHandler, Info argInfo)
        {
            // The logger is this test object, so the fetcher's logging lands in the fields above.
            return new TourFetcher(argHandler.Client(), "1.0", "Test product", this).FetchTourAsync("token", argInfo);
        }

        [Fact]
        public async Task NoContent_IsLoggedOnlyForASpecificTour()
        {
            // The same handler serves both fetches, so Requests[1] is the specific one.
            var handler = new RecordingHandler(HttpStatusCode.NoContent);

            // A NoContent reply gives null for either tour, but only the specific tour logs it.
            Assert.Null(await Fetch(handler, s_general));
            Assert.Empty(m_statuses);
            Assert.Null(await Fetch(handler, s_specific));
            Assert.Equal(new[] { HttpStatusCode.NoContent }, m_statuses);
            Assert.EndsWith("retrieve-specific", handler.Requests[1].RequestUri.AbsolutePath);
        }

        [Fact]
        public async Task OtherStatus_IsLoggedAndGivesNull()
        {
            Assert.Null(await Fetch(new RecordingHandler(HttpStatusCode.InternalServerError), s_general));
            Assert.Equal(new[] { HttpStatusCode.InternalServerError }, m_statuses);
        }

        [Fact]
        public async Task TransportFailure_AndOtherExceptions_AreLoggedApart()
        {
            // Both failures give null, but HttpRequestException goes to its own logger method and
            // any other exception goes to the generic one.
            Assert.Null(await Fetch(new RecordingHandler(r => throw new HttpRequestException("down")), s_general));
            Assert.Null(await Fetch(new RecordingHandler(r => throw new InvalidOperationException()), s_general));

            Assert.Equal(1, m_httpExceptions);
            Assert.Equal(1, m_genericExceptions);
        }

        [Fact]
        public void RequestBody_NamesTheSituationAndHasTheTourNameOnlyWhenSet()
        {
            // Parsing into JObject lets the keys be checked regardless of order or formatting.
            JObject general = JObject.Parse(TourRequestInfo.GenerateTourRequestJsonBody(s_general));
            JObject specific = JObject.Parse(TourRequestInfo.GenerateTourRequestJsonBody(s_specific));

            Assert.Equal("openedCO", (string)general["situation"]);
            // For a general tour the tourName key is left out entirely, not written as null.
            Assert.False(general.ContainsKey("tourName"));
            Assert.Equal("calledForSpecificTour", (string)specific["situation"]);
            Assert.Equal("named", (string)specific["tourName"]);
            Assert.True((bool)general["isTrial"]);
        }
    }

    /// <summary>
    /// Instruction status, blob transfer failures, the token provider's errors and the message bus.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public async Task InstructionUpdater_NonOkStatusAndExceptionsGiveFalse()
        {
            // NoContent counts as a non-OK status, so success needs more than a 2xx code.
            var noContent = new InstructionUpdater(new RecordingHandler(HttpStatusCode.NoContent).Client());
            var throwing = new InstructionUpdater(new RecordingHandler(r => throw new HttpRequestException("down")).Client());

            Assert.False(await noContent.CompleteInstructionAsync("token", "tour", InstructionResult.Completed));
            Assert.False(await throwing.CompleteInstructionAsync("token", "tour", InstructionResult.Completed));
        }

        [Fact]
        public void InstructionRequestInfo_SendsTheResultByItsLowercaseName()
        {
            // The body carries the instruction id and the result's lowercase name, here Error
            // becoming "error".
            JObject body = JObject.Parse(InstructionRequestInfo.GenerateUpdateRequestJsonBody("tour-1", InstructionResult.Error));

            Assert.Equal("tour-1", (string)body["instruction"]);
            Assert.Equal("error", (string)body["type"]);
        }

        [Fact]
        public async Task BlobFetcher_FailedStatusThrowsBeforeAnythingIsWritten()
        {
            // A 404 with a body, which the test expects to throw before any of the body reaches
            // the stream.
            var fetcher = new BlobFetcher(new RecordingHandler(HttpStatusCode.NotFound, "not found").Client());
            var output = new MemoryStream();

            await Assert.ThrowsAsync<HttpRequestException>(() => fetcher.Download("http://blob.test/a", output));
            // An empty output stream shows the status was checked before any copying began.
            Assert.Equal(0, output.Length);
        }

        /// <summary>
        /// Records the error codes as strings.
        /// </summary>
        private class ErrorLogger : ITokenProviderErrorLogger
        {
            public List<string> Errors { get; } = new List<string>();

            public void LogTokenRetrievalError(string argErrorCode) => Errors.Add(argErrorCode);
        }

        [Fact]
        public async Task SimpleTokenProvider_ErrorGivesNullAndReachesTheLogger()
        {
            var logger = new ErrorLogger();
            // The factory yields no token and the error CheckConnection. The test expects a null
            // token, with the error logged once under its enum name.
            var provider = new SimpleTokenProvider("test", new FixedTokenFetcherFactory(null, ActivationResponseEnum.CheckConnection), new InfoProvider(), logger);

            Assert.Null(await provider.GetAccessToken());
            Assert.Equal(new[] { "CheckConnection" }, logger.Errors);
        }

        /// <summary>
        /// Records every message handed to it.
        /// </summary>
        private class Handler<T> : IHandleMessage<T>
        {
            public List<T> Received { get; } = new List<T>();

            public void Handle(T argMessage) => Received.Add(argMessage);
        }

        [Fact]
        public void MessageBusProvider_HandsAMessageToTheHandlersOfItsTypeUntilUnsubscribed()
        {
            var bus = new MessageBusProvider();
            var strings = new Handler<string>();
            var numbers = new Handler<int>();
            // Subscribing an int handler that only ever sees string broadcasts shows that delivery
            // goes by message type.
            bus.GlobalBus.Subscribe(strings);
            bus.GlobalBus.Subscribe(numbers);

            bus.Broadcast("first");
            // Unsubscribing between the two broadcasts means "second" must not arrive.
            bus.GlobalBus.Unsubscribe(strings);
            bus.Broadcast("second");

            Assert.Equal(new[] { "first" }, strings.Received);
            Assert.Empty(numbers.Received);
        }
    }
}
