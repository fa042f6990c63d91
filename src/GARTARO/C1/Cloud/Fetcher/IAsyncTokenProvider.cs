using System;
using System.Threading.Tasks;

namespace GARTARO.C1.Cloud.Fetcher
{
	public interface IAsyncTokenProvider
	{
		/// <summary>
		/// Both parameters are optional: default settings and a null timeout are allowed by the
		/// signature.
		/// </summary>
		Task<string> GetAccessTokenAsync(TokenProviderSettings argSettings = default, TimeSpan? argTimeout = null);
	}
}
