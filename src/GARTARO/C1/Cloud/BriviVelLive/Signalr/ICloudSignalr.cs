using System;

namespace GARTARO.C1.Cloud.BriviVelLive.Signalr
{
	/// <summary>
	/// Cloud signalr interface
	/// </summary>
	public interface ICloudSignalr : IDisposable
	{
		/// <summary>
		/// Starts listening for live messages for the current session.
		/// </summary>
		void Start();

		/// <summary>
		/// Stops listening without releasing the connection; Dispose still has to be called.
		/// </summary>
		void Stop();
	}
}
