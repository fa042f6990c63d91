/*
 * Declares the sync service calls, one per request type: album list, create and submit, variants
 * state, variant upload and blob upload. Each reports its outcome through callbacks, a success
 * action taking the typed response or an error action taking CloudFetcherError, rather than
 * through a Task result, and each accepts an optional cancellation token. As an IDisposable, an
 * instance should be disposed when no longer needed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BriviVel.Cloud.Sync.V1;
using GARTARO.C1.Cloud.Fetcher;

namespace GARTARO.C1.Cloud.CloudSync;

public interface ISyncFetcher : IDisposable
{
	Task AlbumList(
		AlbumListRequest argRequest,
		Action<AlbumListResponse> argOnSuccess,
		Action<CloudFetcherError> argOnError,
		CancellationToken argCancelationToken = default);

	Task VariantsState(
		VariantsStateRequest argRequest,
		Action<VariantsStateResponse> argOnSuccess,
		Action<CloudFetcherError> argOnError,
		CancellationToken argCancelationToken = default);

	Task AlbumCreate(
		AlbumCreateRequest argRequest,
		Action<AlbumCreateResponse> argOnSuccess,
		Action<CloudFetcherError> argOnError,
		CancellationToken argCancelationToken = default);

	Task AlbumSubmit(
		AlbumSubmitRequest argRequest,
		Action<AlbumSubmitResponse> argOnSuccess,
		Action<CloudFetcherError> argOnError,
		CancellationToken argCancelationToken = default);

	Task BlobUpload(
		BlobUploadRequest argRequest,
		Action<BlobUploadResponse> argOnSuccess,
		Action<CloudFetcherError> argOnError,
		CancellationToken argCancelationToken = default);

	Task VariantUpload(
		VariantUploadRequest argRequest,
		Action<VariantUploadResponse> argOnSuccess,
		Action<CloudFetcherError> argOnError,
		CancellationToken argCancelationToken = default);
}
