/*
 * Sends the live-session and project requests of the cloud API over HTTP, one method per endpoint.
 * Every method follows the same path: it asks m_tokenFetcherFactory for a token fetcher, either
 * without or with a forced refresh, may wrap the caller's success callback, and then awaits the
 * Post or Get helper with a path from LiveConfig.ApiConstants. Each method returns a plain Task,
 * so a response reaches the caller only through the success callback. Create, Resume, Hydrate,
 * List and ProjectList store the access token from their response in the shared m_accessToken
 * field, and Delete clears it, so later calls on the same instance see the latest token.
 */
using System.Net.Http;
using GARTARO.C1.Cloud.Fetcher;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using BriviVel.Cloud;
using Google.Protobuf;
using Google.Protobuf.Collections;
using GARTARO.ResharperAnnotations;

namespace GARTARO.C1.Cloud.BriviVelLive
{
    /// <summary>
    /// Contract for the live endpoints, implemented here by LiveFetcher; because it is IDisposable,
    /// an implementation can release the subscriptions it holds, as WebSocketAwareHttpLiveFetcher
    /// does.
    /// </summary>
    public interface ILiveFetcher : IDisposable
    {
        /// <summary>
        /// The message and reconnect callbacks are for events pushed after the session exists; the
        /// WebSocket-aware implementation routes them from its SignalR connection.
        /// </summary>
        Task Create(CreateRequest argRequest, Action<CreateResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, Action<Message> argOnMessage,
            Action argOnReconnect,
            Dictionary<string, string> argAnalyticsCustomHeader = null);

        Task ProjectCreate(ProjectCreateRequest argRequest, Action<ProjectCreateResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, Dictionary<string, string> argAnalyticsCustomHeader = null);
        
        Task Resume(ResumeRequest argRequest, Action<ResumeResponse> argOnSuccess, Action<CloudFetcherError> argOnError,
            Action<Message> argOnMessage,
            Action argOnReconnect, Dictionary<string, string> argAnalyticsCustomHeader = null);

        /// <summary>
        /// Takes the same ResumeRequest and ResumeResponse as Resume but posts to a separate path
        /// and has no message or reconnect callbacks, so no pushed-event handling is set up.
        /// </summary>
        Task Hydrate(ResumeRequest argRequest, Action<ResumeResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError);

        Task Delete(DeleteRequest argRequest, Action<DeleteResponse> argOnSuccess, Action<CloudFetcherError> argOnError,
            Dictionary<string, string> argAnalyticsCustomHeader = null);
        
        Task ProjectDelete(ProjectDeleteRequest argRequest, Action<ProjectDeleteResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, Dictionary<string, string> argAnalyticsCustomHeader = null);

        Task Emit(EmitRequest argRequest, Action<EmitResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError);

        Task State(StateRequest argRequest, Action<StateResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError);

        Task Messages(MessagesRequest argRequest, Action<MessagesResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError);

        /// <summary>
        /// Unlike the create and update calls, this takes a cancellation token, so a caller can
        /// abandon a listing that is still in flight.
        /// </summary>
        Task List(CloudSessionListRequest argRequest, Action<CloudSessionListResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, CancellationToken argCancelationToken);
        
        Task ProjectList(ProjectListRequest argRequest, Action<ProjectListResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, CancellationToken argCancelationToken);

        /// <summary>
        /// The session is identified by a UUID string rather than a request message, and the image
        /// comes back as a byte array instead of a parsed response.
        /// </summary>
        Task Thumbnail(string argLiveSessionUuid, Action<byte[]> argOnSuccess,
            Action<CloudFetcherError> argOnError, CancellationToken argCancellationToken);

        Task ProjectThumbnail(string argLiveProjectUuid, Action<byte[]> argOnSuccess,
            Action<CloudFetcherError> argOnError, CancellationToken argCancellationToken);

        Task Update(UpdateRequest argRequest, Action<UpdateResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError);

        Task CollectionStatus(CollectionStatusRequest argRequest, Action<CollectionStatusResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError);
        Task ProjectStatus(ProjectStatusRequest argRequest, Action<ProjectStatusResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError);
        Task BulkCreate(BulkSessionCreateRequest argRequest, Action<BulkSessionCreateResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError);

        /// <summary>
        /// Wires the message, error and reconnect callbacks to the given SignalR connection details
        /// without sending any HTTP request.
        /// </summary>
        void SetupSignalR(SignalR argSignalR, Action<Message> argOnMessage, Action<CloudFetcherError> argOnError,
            Action argOnReconnect);

        bool IsSuccessfulStatus(HttpStatusCode argStatusCode);
    }

    public class LiveFetcher : HttpCloudFetcher, ILiveFetcher
    {
        /// <summary>
        /// All three dependencies go to HttpCloudFetcher, which supplies the Post and Get helpers,
        /// the token factory, the token field and the parser used here and in subclasses.
        /// </summary>
        public LiveFetcher([NotNull] HttpClient argHttpClient, [NotNull] ITokenFetcherFactory argTokenFetcherFactory,
            [NotNull] ICloudFetcherInfoProvider argInfoProvider)
            : base(argHttpClient, argTokenFetcherFactory, argInfoProvider) { }

        public virtual async Task Create(CreateRequest argRequest, Action<CreateResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, Action<Message> argOnMessage,
            Action argOnReconnect, Dictionary<string, string> argAnalyticsCustomHeader = null)
        {
            // Uses the fetcher without a forced refresh; Delete, ProjectList, CollectionStatus and
            // ProjectStatus are the calls that force one.
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();
            // Wraps the caller's callback so the session access token from the response is stored
            // first; anything the caller then does on this instance already sees it in
            // m_accessToken.
            Action<CreateResponse> onSuccess = argResponse =>
            {
                m_accessToken = argResponse.AccessToken;
                argOnSuccess(argResponse);
            };
            await Post(argRequest, LiveConfig.ApiConstants.c_createPath, onSuccess,
                argOnError, fetcher, argAnalyticsCustomHeader);
        }

        /// <summary>
        /// Unlike Create, this keeps no token from the response: the caller's callback is passed
        /// straight through.
        /// </summary>
        public async Task ProjectCreate(ProjectCreateRequest argRequest, Action<ProjectCreateResponse> argOnSuccess, Action<CloudFetcherError> argOnError, Dictionary<string, string> argAnalyticsCustomHeader = null)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();
            await Post(argRequest, LiveConfig.ApiConstants.c_projectCreatePath, argOnSuccess,
                argOnError, fetcher, argAnalyticsCustomHeader);
        }

        public virtual async Task Resume(ResumeRequest argRequest, Action<ResumeResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, Action<Message> argOnMessage,
            Action argOnReconnect, Dictionary<string, string> argAnalyticsCustomHeader = null)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();

            Action<ResumeResponse> onSuccess = argResponse =>
            {
                m_accessToken = argResponse.AccessToken;
                argOnSuccess(argResponse);
            };

            await Post(argRequest, LiveConfig.ApiConstants.c_resumePath, onSuccess,
                argOnError, fetcher, argAnalyticsCustomHeader);
        }

        public virtual async Task Hydrate(ResumeRequest argRequest, Action<ResumeResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();
            
            // Hydrate also overwrites m_accessToken, so a hydrated session replaces whichever
            // token Create or Resume stored earlier.
            Action<ResumeResponse> onSuccess = argResponse =>
            {
                m_accessToken = argResponse.AccessToken;
                argOnSuccess(argResponse);
            };

            // No analytics header is sent, since this method takes none.
            await Post(argRequest, LiveConfig.ApiConstants.c_hydratePath, onSuccess,
                argOnError, fetcher);
        }

        public virtual async Task Delete(DeleteRequest argRequest, Action<DeleteResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, Dictionary<string, string> argAnalyticsCustomHeader = null)
        {
            // Forces a token refresh before the delete request.
            var fetcher = m_tokenFetcherFactory.CreateFetcherWithForceRefresh();

            Action<DeleteResponse> onSuccess = argResponse =>
            {
                // The stored session token is cleared only from this success callback, so it is
                // dropped once the delete is confirmed and later calls cannot reuse it.
                m_accessToken = null;
                argOnSuccess(argResponse);
            };

            await Post(argRequest, LiveConfig.ApiConstants.c_deletePath, onSuccess,
                argOnError, fetcher, argAnalyticsCustomHeader);
        }
        
        /// <summary>
        /// Deleting a project leaves m_accessToken untouched, unlike Delete.
        /// </summary>
        public async Task ProjectDelete(ProjectDeleteRequest argRequest, Action<ProjectDeleteResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, Dictionary<string, string> argAnalyticsCustomHeader = null)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();

            await Post(argRequest, LiveConfig.ApiConstants.c_projectDeletePath, argOnSuccess,
                argOnError, fetcher, argAnalyticsCustomHeader);
        }

        /// <summary>
        /// Update, Emit, State and Messages pass the caller's callback through unchanged and send
        /// no analytics header.
        /// </summary>
        public virtual async Task Update(UpdateRequest argRequest, Action<UpdateResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();
            await Post(argRequest, LiveConfig.ApiConstants.c_updatePath, argOnSuccess,
                argOnError, fetcher);
        }

        public async Task Emit(EmitRequest argRequest, Action<EmitResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();
            await Post(argRequest, LiveConfig.ApiConstants.c_emitPath, argOnSuccess, argOnError, fetcher);
        }

        public async Task State(StateRequest argRequest, Action<StateResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();
            await Post(argRequest, LiveConfig.ApiConstants.c_statePath, argOnSuccess, argOnError, fetcher);
        }

        public async Task Messages(MessagesRequest argRequest, Action<MessagesResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();
            await Post(argRequest, LiveConfig.ApiConstants.c_messagesPath, argOnSuccess,
                argOnError, fetcher);
        }

        public async Task List(CloudSessionListRequest argRequest, Action<CloudSessionListResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, CancellationToken argCancelationToken)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();
            Action<CloudSessionListResponse> onSuccess = argResponse =>
            {
                m_accessToken = argResponse.AccessToken;
                argOnSuccess(argResponse);
            };

            // The analytics header slot is passed as null so that the cancellation token can be
            // given positionally.
            await Post(argRequest, LiveConfig.ApiConstants.c_listPath, onSuccess,
                argOnError, fetcher, null, argCancelationToken);
        }
        
        public async Task ProjectList(ProjectListRequest argRequest, Action<ProjectListResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError, CancellationToken argCancelationToken)
        {
            // Forces a refresh, unlike List, but still stores the token that comes back.
            var fetcher = m_tokenFetcherFactory.CreateFetcherWithForceRefresh();
            Action<ProjectListResponse> onSuccess = argResponse =>
            {
                m_accessToken = argResponse.AccessToken;
                argOnSuccess(argResponse);
            };

            await Post(argRequest, LiveConfig.ApiConstants.c_projectListPath, onSuccess,
                argOnError, fetcher, null, argCancelationToken);
        }

        public async Task Thumbnail(string argLiveSessionUuid, Action<byte[]> argOnSuccess,
            Action<CloudFetcherError> argOnError, CancellationToken argCancellationToken)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();
            // Fills the path template with the session UUID through string.Format, so a template
            // containing {0} gets the UUID in its place; the UUID is inserted as given, with no
            // escaping here.
            await Get(string.Format(LiveConfig.ApiConstants.c_thumbnailPath, argLiveSessionUuid), argOnSuccess, argOnError, argCancellationToken,
                fetcher);
        }

        public async Task ProjectThumbnail(string argLiveProjectUuid, Action<byte[]> argOnSuccess,
            Action<CloudFetcherError> argOnError, CancellationToken argCancellationToken)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();
            // Same as Thumbnail but with the project path template and a project UUID.
            await Get(string.Format(LiveConfig.ApiConstants.c_projectThumbnailPath, argLiveProjectUuid), argOnSuccess, argOnError, argCancellationToken,
                fetcher);
        }

        public async Task CollectionStatus(CollectionStatusRequest argRequest, Action<CollectionStatusResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError)
        {
            // Both status queries force a token refresh before posting.
            var fetcher = m_tokenFetcherFactory.CreateFetcherWithForceRefresh();
            await Post(argRequest, LiveConfig.ApiConstants.c_collectionStatusPath, argOnSuccess, argOnError, fetcher);
        }
        
        public async Task ProjectStatus(ProjectStatusRequest argRequest, Action<ProjectStatusResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherWithForceRefresh();
            await Post(argRequest, LiveConfig.ApiConstants.c_projectStatusPath, argOnSuccess, argOnError, fetcher);
        }

        public async Task BulkCreate(BulkSessionCreateRequest argRequest, Action<BulkSessionCreateResponse> argOnSuccess,
            Action<CloudFetcherError> argOnError)
        {
            var fetcher = m_tokenFetcherFactory.CreateFetcherNoForceRefresh();
            await Post(argRequest, LiveConfig.ApiConstants.c_bulkCreatePath, argOnSuccess, argOnError, fetcher);
        }

        /// <summary>
        /// Does nothing in this class; WebSocketAwareHttpLiveFetcher overrides it to connect
        /// SignalR.
        /// </summary>
        public virtual void SetupSignalR(SignalR argSignalR, Action<Message> argOnMessage,
            Action<CloudFetcherError> argOnError, Action argOnReconnect)
        {
        }

        public bool IsSuccessfulStatus(HttpStatusCode argStatusCode)
        {
            // Treats every code from 200 through 399 as success: 204 and 302 return true, while
            // 100 and 404 return false. Because the enum comparison is numeric, an undefined code
            // inside that range also counts as success.
            if(argStatusCode >= HttpStatusCode.OK && argStatusCode < HttpStatusCode.BadRequest)
                return true;
            return false;
        }
    }
}
