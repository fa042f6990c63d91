/*
 * Fetches a tour as a string, given an access token and request info.
 */
using System.Threading.Tasks;

namespace GARTARO.C1.Cloud.Touring
{
	public interface ITourFetcher
	{
		Task<string> FetchTourAsync(string argAccessToken, ITourFetcherInfoProvider argInfoProvider);
	}
}
