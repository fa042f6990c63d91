using System.Threading.Tasks;

namespace GARTARO.C1.Cloud.Fetcher
{
	public interface ISimpleTokenProvider
	{
		/// <summary>
		/// Settings may be omitted, defaulting to the default settings.
		/// </summary>
		Task<string> GetAccessToken(TokenProviderSettings argSettings = default);
	}
}
