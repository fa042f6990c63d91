/*
 * Sends authenticated HTTP requests to a cloud service and reports each outcome through success
 * and error callbacks, not through return values or thrown exceptions. Post and Get both run
 * RefreshToken first, which stores the fetched token in m_accessToken. Only if that succeeds do
 * they build a request carrying the bearer token plus client id and name headers. A non-success
 * status becomes a CloudFetcherError built from GetErrorCode and GetErrorRefId, and any exception
 * other than the caller's cancellation goes through HandleException. m_accessToken and
 * m_clientName are instance fields that every call overwrites, so later requests reuse the last
 * token and email seen.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Text;
using Google.Protobuf;
using GARTARO.C1.Framework;
using GARTARO.C1.IdentityManagement;
using GARTARO.C1.IdentityManagement.ActivationResults;
using GARTARO.C1.IdentityManagement.ResponseMessages;

namespace GARTARO.C1.Cloud.Fetcher
{
    /// <summary>
    /// Protected fields let derived fetchers read the current token, the keys, and the JSON
    /// formatter and parser.
    /// </summary>
    public class HttpCloudFetcher
    {
        protected readonly ITokenFetcherFactory m_tokenFetcherFactory;
        private readonly HttpClient m_httpClient;
        /// <summary>
        /// Set by each successful RefreshToken and set to null when the token fetch reports an
        /// error; a null or empty value means requests go out with no Authorization header.
        /// </summary>
        protected string m_accessToken;

        private readonly string m_clientId;
        protected readonly string m_productKey;
        /// <summary>
        /// Starts as the provider's client name and is replaced by the email read from the access
        /// token whenever one is found, so it keeps the last email even when a later token has
        /// none.
        /// </summary>
        private string m_clientName;
        protected string m_registrationKey;
        private TokenParser m_tokenParser;

        /// <summary>
        /// Writes enums as integers, and the parser below ignores unknown fields, so responses with
        /// extra fields still parse.
        /// </summary>
        protected readonly JsonFormatter m_formatter;
        protected readonly JsonParser m_parser;

        public HttpCloudFetcher(HttpClient argHttpClient, ITokenFetcherFactory argTokenFetcherFactory, ICloudFetcherInfoProvider argInfoProvider)
        {
            m_httpClient = argHttpClient;
            m_clientId = argInfoProvider.ClientId;
            m_clientName = argInfoProvider.ClientName;
            m_registrationKey = argInfoProvider.RegistrationKey;
            m_productKey = argInfoProvider.ProductKey;

            // Clearing first stops repeated construction on the same HttpClient from stacking
            // duplicate product entries in the default User-Agent.
            m_httpClient.DefaultRequestHeaders.UserAgent.Clear();
            // Product tokens may not contain spaces, so the name is percent-escaped; for example
            // "My App" becomes "My%20App".
            m_httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(Uri.EscapeDataString(argInfoProvider.ProductName), argInfoProvider.ProductVersion));
            // The second product entry is the OS platform name, such as Win32NT, with its version
            // number.
            m_httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(
                                                                 Uri.EscapeDataString(Environment.OSVersion.Platform.ToString()), 
                                                                 Environment.OSVersion.Version.ToString()));

            m_formatter = new JsonFormatter(JsonFormatter.Settings.Default.WithFormatEnumsAsIntegers(true));
            m_parser = new JsonParser(JsonParser.Settings.Default.WithIgnoreUnknownFields(true));
            m_tokenFetcherFactory = argTokenFetcherFactory;
            m_tokenParser = new TokenParser();
        }

        internal async Task Post<T>(IMessage argRequest,
                                    string argPath,
                                    Action<T> argOnSuccess,
                                    Action<CloudFetcherError> argOnError,
                                    ITokenFetcher argTokenFetcher,
                                    Dictionary<string, string> argAnalyticsCustomHeader = null,
                                    CancellationToken argCancelationToken = new CancellationToken()) where T : IMessage, new()
        {
            try
            {
                // RefreshToken's error callback receives an identity result, which EnumConverter
                // maps before wrapping it, so a token failure reaches argOnError like any HTTP
                // error.
                var refreshTokenIsSuccessful = await RefreshToken(identityErrorCode => argOnError.Invoke(new CloudFetcherError(EnumConverter.ConvertToCloudFetcherError(identityErrorCode))), argTokenFetcher);

                if (refreshTokenIsSuccessful == false)
                {
                    // The error callback has already run inside RefreshToken, so returning here
                    // sends no request.
                    return;
                }

                await PostExecute(argRequest, argPath, argOnSuccess, argOnError, argCancelationToken, argAnalyticsCustomHeader);
            }
            catch (OperationCanceledException ex) when (argCancelationToken.IsCancellationRequested)
            {
                // On the caller's cancellation neither callback runs. The caller only sees the
                // returned task complete. The HttpClient's own timeout goes to argOnError.
                Log.LogLine(Log.TraceLevel.Info, Log.TraceTag.None, ex.Message);
            }
            catch (Exception ex)
            {
                // Covers network failures, HttpClient timeouts and response parse errors from
                // PostExecute, all reported through argOnError.
                this.HandleException(ex, argOnError);
            }
        }

        internal async Task Get(string argPath, 
                                Action<byte[]> argOnSuccess,
                                Action<CloudFetcherError> argOnError,
                                CancellationToken argCancellationToken,
                                ITokenFetcher argTokenFetcher)
        {
            try
            {
                var refreshTokenIsSuccessful = await RefreshToken(identityErrorCode => argOnError.Invoke(new CloudFetcherError(EnumConverter.ConvertToCloudFetcherError(identityErrorCode))), argTokenFetcher);

                if (refreshTokenIsSuccessful == false)
                {
                    return;
                }

                // Unlike PostExecute, the client id and name go on the request headers here,
                // because a GET has no content object to hold them.
                using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, argPath))
                {
                    if (!string.IsNullOrEmpty(m_accessToken))
                    {
                        httpRequestMessage.Headers.Authorization = new AuthenticationHeaderValue(Config.ApiConstants.c_authenticationBearerHeader, m_accessToken);
                        // Updating the shared field here also changes the name that later Post
                        // calls send.
                        m_clientName = (m_tokenParser.GetEmailFromToken(m_accessToken) ?? m_clientName);
                    }


                    httpRequestMessage.Headers.Add(Config.ApiConstants.c_clientIdHeader, m_clientId);
                    httpRequestMessage.Headers.Add(Config.ApiConstants.c_clientNameHeader, m_clientName);
                    using (var responseMessage = await m_httpClient.SendAsync(httpRequestMessage, argCancellationToken))
                    {
                        if (!responseMessage.IsSuccessStatusCode)
                        {
                            // The failure body is not read; only the mapped status and the
                            // reference id headers reach the caller.
                            argOnError.Invoke(new CloudFetcherError(GetErrorCode(responseMessage.StatusCode), GetErrorRefId(responseMessage.Headers)));
                            return;
                        }
                        // The raw bytes are handed over unparsed, unlike Post, which decodes JSON
                        // into a message.
                        var resultBytes = await responseMessage.Content.ReadAsByteArrayAsync();
                        argOnSuccess.Invoke(resultBytes);
                    }
                }
            }
            catch (OperationCanceledException ex) when (argCancellationToken.IsCancellationRequested)
            {
                Log.LogLine(Log.TraceLevel.Info, Log.TraceTag.None, ex.Message);
            }
            catch (Exception ex)
            {
                this.HandleException(ex, argOnError);
            }
        }

        private void HandleException(Exception argException, Action<CloudFetcherError> argOnError)
        {
            // Only the direct inner exception is inspected, so a WebException thrown directly, or
            // one nested deeper, falls to Unknown. For example, an HttpRequestException wrapping a
            // WebException with status ConnectFailure yields Offline.
            if (argException.InnerException is WebException innerWebException)
            {
                switch (innerWebException.Status)
                {
                    case WebExceptionStatus.NameResolutionFailure:
                    case WebExceptionStatus.ConnectFailure:
                    // ProtocolError is grouped with the connection failures and reported as
                    // offline, not as a server error.
                    case WebExceptionStatus.ProtocolError:
                    case WebExceptionStatus.KeepAliveFailure:
                    case WebExceptionStatus.Timeout:
                        argOnError.Invoke(CloudFetcherError.Offline);
                        break;

                    default:
                        argOnError.Invoke(CloudFetcherError.Unknown);
                        break;
                }
            }
            else
            {
                argOnError.Invoke(CloudFetcherError.Unknown);
            }
        }

        /// <summary>
        /// success starts true and turns false only through GetToken's error callback or an
        /// exception, and it is read after GetToken's task completes. The final true argument fills
        /// the slot that SimpleTokenProvider fills from PromptLoginIfNeeded.
        /// </summary>
        private async Task<bool> RefreshToken(Action<ActivationResponseEnum> argOnError, ITokenFetcher argTokenFetcher)
        {
            bool success = true;

            try
            {
                await argTokenFetcher.GetToken(m_productKey, m_registrationKey, successResponse => { m_accessToken = successResponse.AccessToken; }, identityErrorCode =>
                {
                    // Clearing the token means the field never holds a token from before a failed
                    // refresh.
                    m_accessToken = null;
                    success = false;
                    argOnError.Invoke(identityErrorCode);
                }, true);
            }
            catch (Exception)
            {
                success = false;
                // Exceptions from the token fetcher are reported as LoginFailed, which
                // EnumConverter turns into unknown.
                argOnError.Invoke(ActivationResponseEnum.LoginFailed);
            }

            return success;
        }

        private async Task PostExecute<T>(IMessage argRequest, string argPath, Action<T> argOnSuccess, Action<CloudFetcherError> argOnError, CancellationToken argCancelationToken, Dictionary<string, string> argAnalyticsCustomHeader = null) where T : IMessage, new()
        {
            // The request message is formatted before the request is built, with enums written as
            // integers.
            string body = m_formatter.Format(argRequest);
            using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, argPath))
            {
                using (var content = new StringContent(body))
                {
                    if (!string.IsNullOrEmpty(m_accessToken))
                    {
                        httpRequestMessage.Headers.Authorization = new AuthenticationHeaderValue(Config.ApiConstants.c_authenticationBearerHeader, m_accessToken);
                        m_clientName = (m_tokenParser.GetEmailFromToken(m_accessToken) ?? m_clientName);
                    }

                    // The client id, name and analytics headers are set on the content rather than
                    // on the request headers, so they travel with the body.
                    content.Headers.ContentType = new MediaTypeHeaderValue(Config.ApiConstants.c_contentTypeJson);
                    content.Headers.Add(Config.ApiConstants.c_clientIdHeader, m_clientId);
                    content.Headers.Add(Config.ApiConstants.c_clientNameHeader, m_clientName);
                    // A null dictionary gives an empty string, so no header is added. An empty
                    // dictionary still serializes to "{}" and is sent as "e30=".
                    var encodedAnalyticsCustomHeader = EncodedAnalyticsCustomHeader(argAnalyticsCustomHeader);
                    if (!string.IsNullOrEmpty(encodedAnalyticsCustomHeader))
                    {
                        content.Headers.Add(Config.ApiConstants.c_analyticsCustomHeader, encodedAnalyticsCustomHeader);
                    }
                    httpRequestMessage.Content = content;
                    using (var responseMessage = await m_httpClient.SendAsync(httpRequestMessage, argCancelationToken))
                    {
                        if (!responseMessage.IsSuccessStatusCode)
                        {
                            argOnError.Invoke(new CloudFetcherError(GetErrorCode(responseMessage.StatusCode), GetErrorRefId(responseMessage.Headers)));
                            return;
                        }

                        var resultBody = await responseMessage.Content.ReadAsStringAsync();

                        // An empty body, for example a 204 response, yields a default T instead of
                        // a parse error.
                        var result = String.IsNullOrEmpty(resultBody)
                            ? new T()
                            : m_parser.Parse<T>(resultBody);
                        argOnSuccess.Invoke(result);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a reference id only when the Azure reference header exists. With "abc" and "xyz"
        /// in the two headers the result is "abc / xyz"; with only the Azure header it is "abc".
        /// Without the Azure header it is empty, even if the second header is present.
        /// </summary>
        private string GetErrorRefId(HttpResponseHeaders argResponseHeaders)
        {
            string errorRefID = string.Empty;

            if (argResponseHeaders.TryGetValues(Config.ApiConstants.c_azureRefIDHeader, out IEnumerable<string> azureRefSet) && azureRefSet != null)
            {
                errorRefID = azureRefSet.FirstOrDefault() ?? string.Empty;
                if (argResponseHeaders.TryGetValues(Config.ApiConstants.c_coRefIDHeader, out IEnumerable<string> coRefSet))
                {
                    errorRefID = string.Join(" / ", errorRefID, coRefSet.FirstOrDefault());
                }
            }

            return errorRefID;
        }

        private string EncodedAnalyticsCustomHeader(Dictionary<string, string> argAnalyticsCustomHeader)
        {
            //base64 encode header
            if (argAnalyticsCustomHeader == null)
            {
                return string.Empty;
            }

            string serializedHeader = JsonConvert.SerializeObject(argAnalyticsCustomHeader, Formatting.None);
            return Convert.ToBase64String (Encoding.UTF8.GetBytes(serializedHeader));
        }

        /// <summary>
        /// Only the listed 4xx statuses get their own codes; every other failure status, including
        /// 400, 429 and every 5xx, maps to server.
        /// </summary>
        private ErrorCode GetErrorCode(HttpStatusCode argStatusCode)
        {
            switch (argStatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    return ErrorCode.unauthorized;
                case HttpStatusCode.PaymentRequired:
                    return ErrorCode.paymentRequired;
                case HttpStatusCode.Forbidden:
                    return ErrorCode.denied;
                case HttpStatusCode.NotFound:
                    return ErrorCode.notFound;
                case HttpStatusCode.Conflict:
                    return ErrorCode.conflict;
                case HttpStatusCode.UnprocessableEntity:
                    return ErrorCode.unprocessableEntity;
                case HttpStatusCode.UpgradeRequired:
                    return ErrorCode.upgradeRequired;
                case HttpStatusCode.PreconditionRequired:
                    return ErrorCode.preconditionRequired;
                default:
                    return ErrorCode.server;
            }
        }


        /// <summary>
        /// Does nothing here; this class never disposes the HttpClient it was given.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// The shared static instances carry an empty reference id, and callers cannot change them
    /// because both properties have private setters.
    /// </summary>
    public class CloudFetcherError
    {
        public static readonly CloudFetcherError Unknown = new CloudFetcherError(ErrorCode.unknown);
        public static readonly CloudFetcherError Disconnected = new CloudFetcherError(ErrorCode.disconnected);
        public static readonly CloudFetcherError Expired = new CloudFetcherError(ErrorCode.expired);
        public static readonly CloudFetcherError Offline = new CloudFetcherError(ErrorCode.offline);

        public ErrorCode ErrorCode { get; private set; }

        public CloudFetcherError(ErrorCode argErrorCode, string argErrorRefID)
        {
            this.ErrorCode = argErrorCode;
            ErrorRefID = argErrorRefID;
        }
        public CloudFetcherError(ErrorCode argErrorCode):this(argErrorCode, string.Empty)
        {
            
        }
        public string ErrorRefID { get; private set; }
    }
}
