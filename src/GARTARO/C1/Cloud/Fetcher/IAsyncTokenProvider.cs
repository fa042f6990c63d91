using System;
using System.Threading.Tasks;

namespace GARTARO.C1.Cloud.Fetcher
{
	public interface IAsyncTokenProvider
	{
		/// <summary>
		/// Both parameters are optional; null settings and null timeout are allowed by the
		/// signature.
		/// </summary>
		Task<string> GetAccessTokenAsync(TokenProviderSettings argSettings = null, TimeSpan? argTimeout = null);
	}
}
