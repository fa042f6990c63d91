/*
 * Test doubles that build and run the cloud fetchers with no network and no real sign-in.
 * RecordingHandler sits behind the HttpClient and answers from a responder. ScriptedTokenProvider
 * and FixedTokenFetcherFactory supply tokens or errors as the test scripts them. InfoProvider and
 * ActionProvider supply caller details and dialog answers, and ActionProvider counts each dialog
 * it is asked to show. Callbacks turns a call that reports through success and error callbacks
 * into a single value to assert on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using GARTARO.C1.Cloud.Fetcher;
using GARTARO.C1.IdentityManagement;
using GARTARO.C1.IdentityManagement.ActivationResults;
using GARTARO.C1.IdentityManagement.Interfaces;
using GARTARO.C1.IdentityManagement.ResponseMessages;
using Xunit;

namespace GARTARO.C1.Cloud.Tests
{
    /// <summary>
    /// Turns the fetchers' success and error callbacks into a result to assert on.
    /// </summary>
    public static class Callbacks
    {
        /// <summary>
        /// argCall gets the two recording callbacks to pass on to the fetcher. The assertions run
        /// only after its task completes, so a callback that fires later goes unseen. For a
        /// value-type T the NotNull check always passes, because a boxed default is not null.
        /// </summary>
        public static async Task<T> Succeeds<T>(Func<Action<T>, Action<CloudFetcherError>, Task> argCall)
        {
            T result = default;
            CloudFetcherError error = null;
            // When both callbacks fire, both are recorded, and the error check below fails first.
            await argCall(argResult => result = argResult, argError => error = argError);
            Assert.True(error == null, $"failed with {error?.ErrorCode}");
            Assert.NotNull(result);
            return result;
        }

        /// <summary>
        /// Any success call counts as success, even one that passes null, so the first assertion
        /// fails.
        /// </summary>
        public static async Task<CloudFetcherError> Fails<T>(Func<Action<T>, Action<CloudFetcherError>, Task> argCall)
        {
            bool succeeded = false;
            CloudFetcherError error = null;
            await argCall(argResult => succeeded = true, argError => error = argError);
            Assert.False(succeeded);
            Assert.NotNull(error);
            return error;
        }
    }

    /// <summary>
    /// Answers each request with the responder's response and keeps the requests and their bodies.
    /// </summary>
    public class RecordingHandler : HttpMessageHandler
    {
        private readonly Func<HttpRequestMessage, HttpResponseMessage> m_responder;

        public List<HttpRequestMessage> Requests { get; } = new List<HttpRequestMessage>();
        public List<string> Bodies { get; } = new List<string>();

        public RecordingHandler(Func<HttpRequestMessage, HttpResponseMessage> argResponder)
        {
            m_responder = argResponder;
        }

        /// <summary>
        /// The lambda builds a new response for every request, each with the same status and body;
        /// the body defaults to empty text.
        /// </summary>
        public RecordingHandler(HttpStatusCode argStatus, string argBody = "") : this(r => new HttpResponseMessage(argStatus) { Content = new StringContent(argBody) })
        {
        }

        public HttpClient Client()
        {
            // Every call makes a new client over this same handler, so all of them share its
            // Requests and Bodies. Disposing any of those clients also disposes the handler.
            return new HttpClient(this) { BaseAddress = new Uri("http://cloud.test/") };
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage argRequest, CancellationToken argCancellationToken)
        {
            Requests.Add(argRequest);
            // Bodies stays index-aligned with Requests and holds null for a request that has no
            // content.
            Bodies.Add(argRequest.Content == null ? null : await argRequest.Content.ReadAsStringAsync());
            return m_responder(argRequest);
        }
    }

    public class InfoProvider : ICloudFetcherInfoProvider
    {
        /// <summary>
        /// This property is settable, so a test can choose the identity manager after construction.
        /// </summary>
        public IIdentityManager IdentityManager { get; set; }
        public string ClientId => "test-client";
        public string ProductKey => "test-product";
        public string ClientName => "Test client";
        public string ProductName => "Test product";
        public string ProductVersion => "1.0";
        public string UiCulture => "en-US";
        public string RegistrationKey => "test-registration";
    }

    /// <summary>
    /// The caller's dialogs: the sign-in prompt answers as set, and each action is counted.
    /// </summary>
    public class ActionProvider : IFetcherActionProvider
    {
        public bool SignInAnswer { get; set; } = true;
        public int Deactivations;
        public int ProfileErrors;
        public List<string> ProfileIds { get; } = new List<string>();

        public IdentityAnalyticsReporter AnalyticsReporter { get; } = new IdentityAnalyticsReporter();
        /// <summary>
        /// Each sign-in clear appends its profile id, so the list shows the order of the calls.
        /// </summary>
        public Action<string> ClearForceSignIn => argProfileId => ProfileIds.Add(argProfileId);
        public Action DeactivateAndShutDownApp => () => Deactivations++;
        public Func<bool, bool> ShowSignInWarningDialog => argCacheAvailable => SignInAnswer;
        public Action ShowIncorrectProfileErrorMessage => () => ProfileErrors++;
    }

    /// <summary>
    /// A token provider whose silent answers and interactive error are set by the test; each call
    /// is recorded with its force-refresh flag.
    /// </summary>
    public class ScriptedTokenProvider : IIdentityManager
    {
        /// <summary>
        /// Each entry is either an IdentityResponse or an ActivationResponseEnum. Any other type
        /// makes the cast in AcquireTokenSilentAsync throw InvalidCastException.
        /// </summary>
        public Queue<object> SilentAnswers { get; } = new Queue<object>();
        public ActivationResponseEnum? InteractiveError { get; set; }
        public List<bool> SilentForceRefresh { get; } = new List<bool>();
        public int InteractiveRequests;

        /// <summary>
        /// The arguments queue in order. For example, an error value followed by Token("t") makes
        /// the first silent call fail and the second succeed with token t.
        /// </summary>
        public ScriptedTokenProvider(params object[] argSilentAnswers)
        {
            foreach (object answer in argSilentAnswers)
            {
                SilentAnswers.Enqueue(answer);
            }
        }

        public static IdentityResponse Token(string argToken)
        {
            return new IdentityResponse { Success = true, AccessToken = argToken };
        }

        /// <summary>
        /// argValidateClaims and argParameters are ignored. A callback runs synchronously before
        /// the completed task is returned.
        /// </summary>
        public Task AcquireTokenSilentAsync(bool argValidateClaims, TokenParameters argParameters,
            Action<ActivationResponseEnum> argOnError, Action<IdentityResponse> argOnSuccess, bool argForceRefresh)
        {
            // The flag is recorded before the dequeue, so it is still recorded when an empty queue
            // makes Dequeue throw InvalidOperationException.
            SilentForceRefresh.Add(argForceRefresh);
            object answer = SilentAnswers.Dequeue();
            if (answer is IdentityResponse response)
            {
                argOnSuccess(response);
            }
            else
            {
                argOnError((ActivationResponseEnum)answer);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// This always reports no cache.
        /// </summary>
        public bool IsCacheAvaliable()
        {
            return false;
        }

        /// <summary>
        /// All arguments other than argOnError are ignored. Without a scripted error, the result
        /// succeeds with profile id "profile" but carries no access token.
        /// </summary>
        public Task<IdentityResponse> InteractiveTokenRequest(Action<IdentityErrorInfo> argOnError, string argUiLanguage,
            string argLicenseCode, int argAttempt = 0)
        {
            InteractiveRequests++;
            if (InteractiveError is ActivationResponseEnum error)
            {
                argOnError(new IdentityErrorInfo { ActivationResponseCode = error });
                return Task.FromResult(IdentityResponse.NotSuccessResponse());
            }
            return Task.FromResult(new IdentityResponse { Success = true, TokenInfo = new TokenInfo { ProfileId = "profile" } });
        }
    }

    /// <summary>
    /// A token fetcher factory whose fetchers answer with the token, or with the error when set, or
    /// throw the exception once one is set.
    /// </summary>
    public class FixedTokenFetcherFactory : ITokenFetcherFactory, ITokenFetcher
    {
        private readonly string m_token;
        private readonly ActivationResponseEnum? m_error;

        public Exception Throws { get; set; }

        public FixedTokenFetcherFactory(string argToken, ActivationResponseEnum? argError = null)
        {
            m_token = argToken;
            m_error = argError;
        }

        /// <summary>
        /// The force-refresh fetcher and the no-refresh fetcher are the same object, so the tests
        /// cannot tell them apart.
        /// </summary>
        public ITokenFetcher CreateFetcherWithForceRefresh() => this;

        public ITokenFetcher CreateFetcherNoForceRefresh() => this;

        /// <summary>
        /// GetToken is not async, so a set Throws leaves this method at once instead of coming back
        /// as a faulted task. The client id, registration key and dialog flag are ignored.
        /// </summary>
        public Task GetToken(string argClientId, string argRegistrationKey, Action<IdentityResponse> argSuccess,
            Action<ActivationResponseEnum> argError, bool argShowLoginDialogIfNeeded = true)
        {
            if (Throws != null)
            {
                throw Throws;
            }
            // When an error was given at construction, it wins over the token.
            if (m_error is ActivationResponseEnum error)
            {
                argError(error);
            }
            else
            {
                argSuccess(new IdentityResponse { Success = true, AccessToken = m_token });
            }
            return Task.CompletedTask;
        }
    }
}
