/*
 * Extends the HTTP cloud fetcher so that creating or resuming a session also opens a SignalR
 * connection from the response's connection details. In the base's success callback, Create and
 * Resume dispose any earlier connection, build a new one through the factory and start it. Only
 * after that do they call the caller's success callback. Pushed messages are parsed into Message
 * objects before reaching the caller, and Delete stops the connection after a successful delete.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using BriviVel.Cloud;
using GARTARO.C1.Cloud.BriviVelLive;
using GARTARO.C1.Cloud.BriviVelLive.Fetcher;
using GARTARO.C1.Cloud.BriviVelLive.Signalr;
using GARTARO.C1.IdentityManagement.Interfaces;

namespace GARTARO.C1.Cloud.Fetcher
{
	public class WebSocketAwareHttpCloudFetcher : HttpCloudFetcher
	{
		private ICloudSignalr m_signalr;
		/// <summary>
		/// The other two constructors pass a factory that builds a CloudSignalr; a caller of the
		/// first constructor can supply any ICloudSignalr instead.
		/// </summary>
		private Func<SignalR, Action<object>, Action<CloudFetcherError>, Action, ICloudSignalr> m_signalrFactory;

		public WebSocketAwareHttpCloudFetcher(Func<SignalR, Action<object>, Action<CloudFetcherError>, Action, ICloudSignalr> argFactory, HttpClient argHttpClient, ITokenFetcher argTokenFetcher, string argClientId, string argClientName, string argProductName, string argProductVersion) : base(argHttpClient, argTokenFetcher, argClientId, argClientName, argProductName, argProductVersion)
		{
			m_signalrFactory = argFactory;
		}

		public WebSocketAwareHttpCloudFetcher(ITokenProvider argTokenProvider, IIdentityAnalyticsReporter argAnalyticsReporter, string argUiLanguage, string argClientId, string argClientName, string argProductName, string argProductVersion) : this((argSignalR, argOnMessage, argOnError, argOnReconnect) => new CloudSignalr(argSignalR, argOnMessage, argOnError, argOnReconnect), CloudHttpClient.HttpClient, new TokenFetcher(argTokenProvider, argAnalyticsReporter, argUiLanguage), argClientId, argClientName, argProductName, argProductVersion)
		{
		}

		/// <summary>
		/// argShowWarningDialog becomes the TokenFetcher's sign-in confirmation, so interactive
		/// sign-in happens only when it returns true.
		/// </summary>
		public WebSocketAwareHttpCloudFetcher(ITokenProvider argTokenProvider, IIdentityAnalyticsReporter argAnalyticsReporter, Action argCleanForceSignInData, Func<bool> argShowWarningDialog, Action argShowIdentityWarningMessage, string argUiLanguage, string argClientId, string argClientName, string argProductName, string argProductVersion) : this((argSignalR, argOnMessage, argOnError, argOnReconnect) => new CloudSignalr(argSignalR, argOnMessage, argOnError, argOnReconnect), CloudHttpClient.HttpClient, new TokenFetcher(argTokenProvider, argUiLanguage, argCleanForceSignInData, argShowWarningDialog, argShowIdentityWarningMessage, argAnalyticsReporter), argClientId, argClientName, argProductName, argProductVersion)
		{
		}

		public override async Task Create(CreateRequest argRequest, Action<CreateResponse> argOnSuccess, Action<CloudFetcherError> argOnError, Action<Message> argOnMessage, Action argOnReconnect)
		{
			Action<object> onMessage = argMessage =>
			{
				// The pushed payload is turned into text and parsed, and payloads that parse to
				// null are dropped instead of reaching argOnMessage.
				var message = m_parser.Parse<Message>(argMessage.ToString());
				if (message != null)
				{
					argOnMessage(message);
				}
			};

			// The base receives null message and reconnect callbacks, because this class delivers
			// both through the SignalR connection.
			await base.Create(argRequest, argCreateResponse =>
			{
				m_signalr?.Dispose();
				// If the factory returns null, the null-conditional calls skip starting, and the
				// caller's success callback still runs.
				m_signalr = m_signalrFactory(argCreateResponse.Signalr, onMessage, argOnError, argOnReconnect);
				m_signalr?.Start();
				argOnSuccess(argCreateResponse);
			}, argOnError, null, null);
		}

		public override async Task Resume(ResumeRequest argRequest, Action<ResumeResponse> argOnSuccess, Action<CloudFetcherError> argOnError, Action<Message> argOnMessage, Action argOnReconnect)
		{
			Action<object> onMessage = argMessage =>
			{
				var message = m_parser.Parse<Message>(argMessage.ToString());
				if (message != null)
				{
					argOnMessage(message);
				}
			};

			await base.Resume(argRequest, argResumeResponse =>
			{
				// As in Create, any earlier connection is disposed before it is replaced.
				m_signalr?.Dispose();
				m_signalr = m_signalrFactory(argResumeResponse.Signalr, onMessage, argOnError, argOnReconnect);
				m_signalr?.Start();
				argOnSuccess(argResumeResponse);
			}, argOnError, null, null);
		}

		public override async Task Delete(DeleteRequest argRequest, Action<DeleteResponse> argOnSuccess, Action<CloudFetcherError> argOnError)
		{
			await base.Delete(argRequest, argDeleteResponse =>
			{
				// The connection is only stopped here, not disposed, and stays in the field until
				// the next Create, Resume or Dispose.
				m_signalr?.Stop();
				argOnSuccess(argDeleteResponse);
			}, argOnError);
		}

		public override void Dispose()
		{
			m_signalr?.Dispose();
			// Clearing the field keeps a later Create or Resume from disposing the same connection
			// again.
			m_signalr = null;
		}
	}
}
