using System;
using BriviVel.Cloud;

namespace GARTARO.C1.Cloud.Signalr
{
	public interface ICloudSignalr : IDisposable
	{
		/// <summary>
		/// Connects to the signalr
		/// </summary>
		void Connect(SignalR argSignalR);
	}
}
