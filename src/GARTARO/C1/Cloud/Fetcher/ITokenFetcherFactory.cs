/*
 * Creates token fetchers either with or without a forced refresh.
 */
namespace GARTARO.C1.Cloud.Fetcher
{
	public interface ITokenFetcherFactory
	{
		ITokenFetcher CreateFetcherWithForceRefresh();
		ITokenFetcher CreateFetcherNoForceRefresh();
	}
}
