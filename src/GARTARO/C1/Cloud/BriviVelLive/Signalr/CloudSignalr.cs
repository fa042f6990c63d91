/*
 * Wraps a SignalR hub connection that pushes session messages to a callback and reports reconnects
 * and error closes. The constructor subscribes all three handlers. Start opens the connection
 * without waiting, and Stop or Dispose first unsubscribe the reconnect and close handlers. The
 * second constructor builds an automatically reconnecting connection that always sends the access
 * token given at construction.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http.Connections.Client;
using Microsoft.AspNetCore.SignalR.Client;
using GARTARO.C1.Cloud.Fetcher;
using BriviVelSignalr = BriviVel.Cloud.SignalR;

namespace GARTARO.C1.Cloud.BriviVelLive.Signalr
{
	/// <summary>
	/// Listens to WebSocket changes through Signalr.
	/// </summary>
	class CloudSignalr : ICloudSignalr
	{
		private HubConnection m_connection;
		private Func<string, Task> m_onReconnect;
		private Func<Exception, Task> m_onClosed;

		public CloudSignalr(HubConnection argConnection, Action<object> argOnMessageReceived, Action<CloudFetcherError> argOnError, Action argOnReconnect)
		{
			m_connection = argConnection;
			m_connection.On<object>("onMessage", argOnMessageReceived);

			// The new connection id is ignored; the reconnect callback runs on the thread pool.
			m_onReconnect = async argConnectionId => await Task.Run(argOnReconnect);

			m_onClosed = async error =>
			{
				// A null exception means the connection closed without an error, so nothing is
				// reported.
				if (error != null)
				{
					await Task.Run(() => argOnError(CloudFetcherError.Disconnected));
				}
			};

			m_connection.Reconnected += m_onReconnect;
			m_connection.Closed += m_onClosed;

		}

		public CloudSignalr(BriviVelSignalr argSignalR, Action<object> argOnMessageReceived, Action<CloudFetcherError> argOnError, Action argOnReconnect) : this(new HubConnectionBuilder().WithUrl(argSignalR.Url, options => { options.AccessTokenProvider = () => Task.FromResult(argSignalR.AccessToken); }).WithAutomaticReconnect().Build(), argOnMessageReceived, argOnError, argOnReconnect)
		{
		}

		/// <summary>
		/// The start task is not awaited; a failed start is reported like a close caused by an
		/// error.
		/// </summary>
		public void Start() => m_connection.StartAsync().ContinueWith(argStart => m_onClosed(argStart.Exception), TaskContinuationOptions.OnlyOnFaulted);

		public void Stop()
		{
			// The handlers are removed before stopping, so a deliberate stop never reports
			// Disconnected.
			m_connection.Reconnected -= m_onReconnect;
			m_connection.Closed -= m_onClosed;

			m_connection.StopAsync();
		}

	public void Dispose()
	{
		m_connection.Reconnected -= m_onReconnect;
		m_connection.Closed -= m_onClosed;

		m_connection.DisposeAsync();
	}
}
}
