/*
 * Exposes the sync service's album, variant and upload calls as typed methods. Each method hands
 * its request, an endpoint path from SyncConfig and the two callbacks to the inherited Post; the
 * tasks carry no value, so results arrive only through argOnSuccess or argOnError. Every call asks
 * m_tokenFetcherFactory for a new TokenFetcher. AlbumList and AlbumCreate get one that forces a
 * token refresh; the other four get one that uses the cached token first. That choice also decides
 * whether a claim mismatch on the token is retried once or reported straight away as
 * CorruptedTokenCache.
 */
using BriviVel.Cloud.Sync.V1;
using GARTARO.C1.Cloud.Fetcher;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace GARTARO.C1.Cloud.CloudSync
{
    public class SyncFetcher : HttpCloudFetcher, ISyncFetcher, IDisposable
    {
        public SyncFetcher(HttpClient argHttpClient,
                           ITokenFetcherFactory argTokenFetcherFactory,
                           ICloudFetcherInfoProvider argInfoProvider)
            : base(argHttpClient, argTokenFetcherFactory, argInfoProvider)
        {
        }

        /// <summary>
        /// The parameter order differs from the three-argument constructor, with the info provider
        /// first. This constructor fills in the shared SyncHttpClient.
        /// </summary>
        public SyncFetcher(ICloudFetcherInfoProvider argInfoProvider,
                           ITokenFetcherFactory argTokenFetcherFactory)
            : this(SyncHttpClient.HttpClient, argTokenFetcherFactory, argInfoProvider)
        {
        }

        public async Task AlbumList(AlbumListRequest argRequest, Action<AlbumListResponse> argOnSuccess, Action<CloudFetcherError> argOnError, CancellationToken argCancelationToken = default)
        {
            // A forced refresh means the first silent token request is made with forceRefresh
            // true. A claim mismatch on the resulting token is then reported as
            // CorruptedTokenCache with no second attempt.
            await Post(argRequest, SyncConfig.ApiConstants.c_albumListPath, argOnSuccess, argOnError, m_tokenFetcherFactory.CreateFetcherWithForceRefresh(), argCancelationToken: argCancelationToken);
        }

        public async Task VariantsState(VariantsStateRequest argRequest, Action<VariantsStateResponse> argOnSuccess, Action<CloudFetcherError> argOnError, CancellationToken argCancelationToken = default)
        {
            // Without a forced refresh, TokenFetcher first tries the token from the cache. If its
            // claims do not match, it retries once with a forced refresh before reporting an
            // error.
            await Post(argRequest, SyncConfig.ApiConstants.c_variantsStatePath, argOnSuccess, argOnError, m_tokenFetcherFactory.CreateFetcherNoForceRefresh(), argCancelationToken: argCancelationToken);
        }

        public async Task AlbumCreate(AlbumCreateRequest argRequest, Action<AlbumCreateResponse> argOnSuccess, Action<CloudFetcherError> argOnError, CancellationToken argCancelationToken = default)
        {
            await Post(argRequest, SyncConfig.ApiConstants.c_albumCreatePath, argOnSuccess, argOnError, m_tokenFetcherFactory.CreateFetcherWithForceRefresh(), argCancelationToken: argCancelationToken);
        }

        public async Task AlbumSubmit(AlbumSubmitRequest argRequest, Action<AlbumSubmitResponse> argOnSuccess, Action<CloudFetcherError> argOnError, CancellationToken argCancelationToken = default)
        {
            await Post(argRequest, SyncConfig.ApiConstants.c_albumSubmitPath, argOnSuccess, argOnError, m_tokenFetcherFactory.CreateFetcherNoForceRefresh(), argCancelationToken: argCancelationToken);
        }

        public async Task BlobUpload(BlobUploadRequest argRequest, Action<BlobUploadResponse> argOnSuccess, Action<CloudFetcherError> argOnError, CancellationToken argCancelationToken = default)
        {
            await Post(argRequest, SyncConfig.ApiConstants.c_blobUploadPath, argOnSuccess, argOnError, m_tokenFetcherFactory.CreateFetcherNoForceRefresh(), argCancelationToken: argCancelationToken);
        }

        public async Task VariantUpload(VariantUploadRequest argRequest, Action<VariantUploadResponse> argOnSuccess, Action<CloudFetcherError> argOnError, CancellationToken argCancelationToken = default)
        {
            await Post(argRequest, SyncConfig.ApiConstants.c_variantUploadPath, argOnSuccess, argOnError, m_tokenFetcherFactory.CreateFetcherNoForceRefresh(), argCancelationToken: argCancelationToken);
        }
    }

    internal static class SyncHttpClient
    {
        /// <summary>
        /// BaseAddress makes any relative path given to this client resolve against the sync host.
        /// The timeout is the default request timeout, not the longer download one.
        /// </summary>
        public static HttpClient HttpClient = new HttpClient()
        {
            BaseAddress = new Uri("https://sync.service.example"),
            Timeout = TimeSpan.FromSeconds(Config.ApiConstants.c_defaultRequestTimeoutInSeconds)
        };
    }
}
