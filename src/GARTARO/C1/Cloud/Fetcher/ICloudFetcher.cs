/*
 * Declares the cloud session operations, each taking a request and reporting its result through a
 * success callback or a CloudFetcherError callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BriviVel.Cloud;
using Google.Protobuf;

namespace GARTARO.C1.Cloud.Fetcher
{
	/// <summary>
	/// Base interface for Capture Once Live / DEV Toolkit endpoints.
	/// On top of the base calls, there might be additional calls used for diagnostics or testing/troubleshooting.
	/// </summary>
	public interface ICloudFetcher : IDisposable
	{
		/// <summary>
		/// Create and Resume also take callbacks for pushed messages and for reconnects, which an
		/// implementation holding a live connection can use.
		/// </summary>
		Task Create(CreateRequest argRequest, Action<CreateResponse> argOnSuccess, Action<CloudFetcherError> argOnError, Action<Message> argOnMessage, Action argOnReconnect);

		Task Resume(ResumeRequest argRequest, Action<ResumeResponse> argOnSuccess, Action<CloudFetcherError> argOnError, Action<Message> argOnMessage, Action argOnReconnect);

		/// <summary>
		/// Takes the same ResumeRequest as Resume but has no message or reconnect callbacks.
		/// </summary>
		Task Hydrate(ResumeRequest argRequest, Action<ResumeResponse> argOnSuccess, Action<CloudFetcherError> argOnError);

		Task Delete(DeleteRequest argRequest, Action<DeleteResponse> argOnSuccess, Action<CloudFetcherError> argOnError);

		Task Emit(EmitRequest argRequest, Action<EmitResponse> argOnSuccess, Action<CloudFetcherError> argOnError);

		Task State(StateRequest argRequest, Action<StateResponse> argOnSuccess, Action<CloudFetcherError> argOnError);

		Task Messages(MessagesRequest argRequest, Action<MessagesResponse> argOnSuccess, Action<CloudFetcherError> argOnError);

		Task Quota(QuotaRequest argRequest, Action<QuotaResponse> argOnSuccess, Action<CloudFetcherError> argOnError);

		Task List(CloudSessionListRequest argRequest, Action<CloudSessionListResponse> argOnSuccess, Action<CloudFetcherError> argOnError);

		/// <summary>
		/// Identifies the session by its uuid string instead of a request message and returns raw
		/// bytes on success.
		/// </summary>
		Task Thumbnail(string argLiveSessionUuid, Action<byte[]> argOnSuccess, Action<CloudFetcherError> argOnError);
	}
}
