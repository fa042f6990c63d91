/*
 * Unit tests that drive LiveFetcher through a RecordingHandler-backed HttpClient and a
 * FixedTokenFetcherFactory, so each test chooses the response, the token and any token error, then
 * inspects the requests that actually went out. Every fetcher call reports through a success and
 * an error callback, passed in as s and e, and Callbacks.Succeeds or Callbacks.Fails awaits the
 * one the test expects. The tests pin how statuses, token failures, timeouts and transport
 * exceptions become a CloudFetcherError, and which headers and body shape a request carries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriviVel.Cloud;
using CloudStandIn;
using GARTARO.C1.Cloud.BriviVelLive;
using GARTARO.C1.Cloud.Fetcher;
using GARTARO.C1.IdentityManagement.ActivationResults;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GARTARO.C1.Cloud.Tests
{
    /// <summary>
    /// How HttpCloudFetcher sends requests and turns statuses and failures into CloudFetcherError.
    /// </summary>
    public class HttpCloudFetcherTests
    {
        /// <summary>
        /// Each call builds a new LiveFetcher, but tests may pass one handler to several of them,
        /// so all their requests collect in that handler in call order.
        /// ClientName_IsReplacedByTheTokensEmail relies on this when it reads Requests[0] to
        /// Requests[2].
        /// </summary>
        private static LiveFetcher Fetcher(RecordingHandler argHandler, string argToken = "token", ActivationResponseEnum? argTokenError = null)
        {
            return new LiveFetcher(argHandler.Client(), new FixedTokenFetcherFactory(argToken, argTokenError), new InfoProvider());
        }

        private static Task<CloudFetcherError> FailedUpdate(LiveFetcher argFetcher)
        {
            // Sends an empty UpdateRequest and awaits the error callback, for tests that only care
            // about the CloudFetcherError.
            return Callbacks.Fails<UpdateResponse>((s, e) => argFetcher.Update(new UpdateRequest(), s, e));
        }

        private static string ContentHeader(HttpRequestMessage argRequest, string argName)
        {
            // Reads the content headers, not the request headers, because the tests expect the
            // JSON calls to put their extra headers on the body. It returns null when the header
            // is absent, and Single throws if the header was added twice.
            return argRequest.Content.Headers.TryGetValues(argName, out IEnumerable<string> values) ? values.Single() : null;
        }

        [Fact]
        public async Task Create_SendsSnakeCaseJsonAndParsesTheResponse()
        {
            // The reply uses snake_case keys, and the asserts below show they bind to
            // CloudSession.Uuid and DisplayName.
            var handler = new RecordingHandler(HttpStatusCode.OK, "{\"cloud_session\":{\"uuid\":\"s1\",\"display_name\":\"Shoot\"},\"access_token\":\"t\"}");
            var request = new CreateRequest { CollectionUuid = "c1", DisplayName = "Shoot", ParentType = ProjectType.Albums };

            // No message callback is passed, so nothing is wired for pushed messages.
            CreateResponse response = await Callbacks.Succeeds<CreateResponse>((s, e) => Fetcher(handler).Create(request, s, e, null, null));

            // The full URI shows the client's base address joined with the create path, keeping
            // the trailing slash.
            Assert.Equal("http://cloud.test/api/v1/session/create/", handler.Requests.Single().RequestUri.ToString());
            JObject body = JObject.Parse(handler.Bodies.Single());
            Assert.Equal("c1", (string)body["collection_uuid"]);
            Assert.Equal("Shoot", (string)body["display_name"]);
            // The enum goes out as its number, not as its name.
            Assert.Equal(1, (int)body["parent_type"]);
            Assert.Equal("application/json", handler.Requests.Single().Content.Headers.ContentType.MediaType);
            Assert.Equal("s1", response.CloudSession.Uuid);
            Assert.Equal("Shoot", response.CloudSession.DisplayName);
        }

        /// <summary>
        /// Each 4xx code listed here has its own ErrorCode, while 400 and 500 both fall back to
        /// server.
        /// </summary>
        [Theory]
        [InlineData(401, ErrorCode.unauthorized)]
        [InlineData(402, ErrorCode.paymentRequired)]
        [InlineData(403, ErrorCode.denied)]
        [InlineData(404, ErrorCode.notFound)]
        [InlineData(409, ErrorCode.conflict)]
        [InlineData(422, ErrorCode.unprocessableEntity)]
        [InlineData(426, ErrorCode.upgradeRequired)]
        [InlineData(428, ErrorCode.preconditionRequired)]
        [InlineData(400, ErrorCode.server)]
        [InlineData(500, ErrorCode.server)]
        public async Task Status_MapsToItsErrorCode(int argStatus, ErrorCode argExpected)
        {
            var handler = new RecordingHandler((HttpStatusCode)argStatus);

            Assert.Equal(argExpected, (await FailedUpdate(Fetcher(handler))).ErrorCode);
            // Thumbnail, which yields raw bytes, must map statuses in the same way as the JSON
            // Update call.
            Assert.Equal(argExpected, (await Callbacks.Fails<byte[]>((s, e) => Fetcher(handler).Thumbnail("s", s, e, default))).ErrorCode);
        }

        [Fact]
        public async Task ErrorReference_JoinsTheAzureAndCoReferencesAndNeedsTheAzureOne()
        {
            // With both reference headers present, the ErrorRefID is the Azure value, then " / ",
            // then the co value.
            var both = new RecordingHandler(r =>
            {
                var response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                response.Headers.Add("x-azure-ref", "abc");
                response.Headers.Add("x-co-ref", "xyz");
                return response;
            });
            var coOnly = new RecordingHandler(r =>
            {
                var response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                response.Headers.Add("x-co-ref", "xyz");
                return response;
            });

            Assert.Equal("abc / xyz", (await FailedUpdate(Fetcher(both))).ErrorRefID);
            // Without x-azure-ref the reference is empty, so the co reference is dropped rather
            // than shown alone.
            Assert.Equal(string.Empty, (await FailedUpdate(Fetcher(coOnly))).ErrorRefID);
        }

        /// <summary>
        /// Each token error is converted rather than passed through, e.g. CheckConnection becomes
        /// offline, and UserNeedToSignIn becomes ignored so it is not shown as a failure.
        /// </summary>
        [Theory]
        [InlineData(ActivationResponseEnum.CheckConnection, ErrorCode.offline)]
        [InlineData(ActivationResponseEnum.LoginFailed, ErrorCode.unknown)]
        [InlineData(ActivationResponseEnum.UserNeedToSignIn, ErrorCode.ignored)]
        public async Task FailedTokenFetch_IsReportedThroughEnumConverterAndSendsNothing(ActivationResponseEnum argTokenError, ErrorCode argExpected)
        {
            var handler = new RecordingHandler(HttpStatusCode.OK);

            Assert.Equal(argExpected, (await FailedUpdate(Fetcher(handler, argTokenError: argTokenError))).ErrorCode);
            Assert.Equal(argExpected, (await Callbacks.Fails<byte[]>((s, e) => Fetcher(handler, argTokenError: argTokenError).Thumbnail("s", s, e, default))).ErrorCode);
            // Both calls share one handler, so an empty list proves that neither sent a request
            // once the token fetch had failed.
            Assert.Empty(handler.Requests);
        }

        [Fact]
        public async Task ThrowingTokenFetch_IsReportedAndSendsNoStaleToken()
        {
            var handler = new RecordingHandler(HttpStatusCode.OK);
            var tokens = new FixedTokenFetcherFactory("token");
            var fetcher = new LiveFetcher(handler.Client(), tokens, new InfoProvider());
            // One successful call first, so the fetcher has already used a good token before the
            // factory starts throwing.
            await Callbacks.Succeeds<UpdateResponse>((s, e) => fetcher.Update(new UpdateRequest(), s, e));
            tokens.Throws = new InvalidOperationException("token cache");

            Assert.Equal(ErrorCode.unknown, (await FailedUpdate(fetcher)).ErrorCode);
            Assert.Equal(ErrorCode.unknown, (await Callbacks.Fails<byte[]>((s, e) => fetcher.Thumbnail("s", s, e, default))).ErrorCode);
            // Only the priming request reached the handler, so neither failed call fell back to
            // the token it had used before.
            Assert.Single(handler.Requests);
        }

        /// <summary>
        /// Answers only by ending when the request is cancelled.
        /// </summary>
        private class HangingHandler : HttpMessageHandler
        {
            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage argRequest, CancellationToken argCancellationToken)
            {
                // The delay only ends by throwing when the token is cancelled, so this handler
                // never yields a response.
                await Task.Delay(Timeout.Infinite, argCancellationToken);
                return null;
            }
        }

        [Fact]
        public async Task ClientTimeout_IsReportedButTheCallersCancellationIsNot()
        {
            // The 50 ms client timeout cancels the hanging send, and the tests expect that to be
            // reported as unknown.
            var client = new HttpClient(new HangingHandler()) { BaseAddress = new Uri("http://cloud.test/"), Timeout = TimeSpan.FromMilliseconds(50) };
            var fetcher = new LiveFetcher(client, new FixedTokenFetcherFactory("token"), new InfoProvider());

            Assert.Equal(ErrorCode.unknown, (await FailedUpdate(fetcher)).ErrorCode);
            Assert.Equal(ErrorCode.unknown, (await Callbacks.Fails<byte[]>((s, e) => fetcher.Thumbnail("s", s, e, default))).ErrorCode);

            int calls = 0;
            // The token is already cancelled, so a call through either callback would raise calls.
            // Zero shows that a caller's own cancellation is dropped silently.
            await fetcher.List(new CloudSessionListRequest(), r => calls++, e => calls++, new CancellationToken(true));
            Assert.Equal(0, calls);
        }

        [Fact]
        public async Task TransportFailure_IsOfflineOnlyForAWrappedWebExceptionOfAnOfflineStatus()
        {
            // Builds a handler whose send throws the given exception, to test the fetcher's
            // transport-failure path.
            Func<Exception, RecordingHandler> throwing = argException => new RecordingHandler(r => throw argException);

            // Only an HttpRequestException wrapping a WebException with ConnectFailure counts as
            // offline. A TLS failure or an exception that is not wrapped both give unknown.
            var offline = new HttpRequestException("down", new WebException("down", WebExceptionStatus.ConnectFailure));
            var otherStatus = new HttpRequestException("tls", new WebException("tls", WebExceptionStatus.SecureChannelFailure));

            Assert.Equal(ErrorCode.offline, (await FailedUpdate(Fetcher(throwing(offline)))).ErrorCode);
            Assert.Equal(ErrorCode.unknown, (await FailedUpdate(Fetcher(throwing(otherStatus)))).ErrorCode);
            Assert.Equal(ErrorCode.unknown, (await FailedUpdate(Fetcher(throwing(new InvalidOperationException())))).ErrorCode);
        }

        [Fact]
        public async Task EmptySuccessBody_GivesANewMessage()
        {
            UpdateResponse response = await Callbacks.Succeeds<UpdateResponse>((s, e) =>
                Fetcher(new RecordingHandler(HttpStatusCode.OK)).Update(new UpdateRequest(), s, e));

            // A 200 with no body still succeeds, with a response equal to a freshly constructed
            // UpdateResponse.
            Assert.Equal(new UpdateResponse(), response);
        }

        [Fact]
        public async Task AnalyticsHeader_IsSentEncodedOnlyWhenGiven()
        {
            var handler = new RecordingHandler(HttpStatusCode.OK);
            LiveFetcher fetcher = Fetcher(handler);

            // The first delete passes an analytics dictionary and the second passes none, so the
            // two requests can be compared by index.
            await Callbacks.Succeeds<DeleteResponse>((s, e) => fetcher.Delete(new DeleteRequest(), s, e, new Dictionary<string, string> { { "k", "v" } }));
            await Callbacks.Succeeds<DeleteResponse>((s, e) => fetcher.Delete(new DeleteRequest(), s, e));

            // The header holds the exact encoded form expected for the one-pair dictionary, and it
            // is absent when no dictionary is given.
            Assert.Equal("eyJrIjoidiJ9", ContentHeader(handler.Requests[0], "x-co-analytics"));
            Assert.Null(ContentHeader(handler.Requests[1], "x-co-analytics"));
        }

        [Fact]
        public async Task Authorization_IsSentOnlyWithAToken()
        {
            var withToken = new RecordingHandler(HttpStatusCode.OK);
            var withoutToken = new RecordingHandler(HttpStatusCode.OK);

            await Callbacks.Succeeds<UpdateResponse>((s, e) => Fetcher(withToken).Update(new UpdateRequest(), s, e));
            // An empty token string must leave the Authorization header out entirely, not send a
            // bare "Bearer ".
            await Callbacks.Succeeds<UpdateResponse>((s, e) => Fetcher(withoutToken, "").Update(new UpdateRequest(), s, e));

            Assert.Equal("Bearer token", withToken.Requests.Single().Headers.Authorization.ToString());
            Assert.Null(withoutToken.Requests.Single().Headers.Authorization);
        }

        [Fact]
        public async Task ClientName_IsReplacedByTheTokensEmail()
        {
            var handler = new RecordingHandler(HttpStatusCode.OK);
            // Builds a token that carries an email claim, which the fetcher is expected to read
            // from the token.
            string token = ProtoJson.UnsignedToken(new Dictionary<string, string> { { "email", "someone@example.com" } });

            await Callbacks.Succeeds<UpdateResponse>((s, e) => Fetcher(handler, token).Update(new UpdateRequest(), s, e));
            await Callbacks.Succeeds<byte[]>((s, e) => Fetcher(handler, token).Thumbnail("s", s, e, default));
            await Callbacks.Succeeds<UpdateResponse>((s, e) => Fetcher(handler, "opaque").Update(new UpdateRequest(), s, e));

            Assert.Equal("someone@example.com", ContentHeader(handler.Requests[0], "x-co-client-principal-name"));
            // Thumbnail carries the name on the request headers, while the JSON calls carry it on
            // the content headers.
            Assert.Equal("someone@example.com", handler.Requests[1].Headers.GetValues("x-co-client-principal-name").Single());
            // A token with no readable email falls back to the default client name.
            Assert.Equal("Test client", ContentHeader(handler.Requests[2], "x-co-client-principal-name"));
        }
    }
}
