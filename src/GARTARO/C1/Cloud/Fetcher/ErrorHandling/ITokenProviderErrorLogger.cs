/*
 * Declares a sink for token retrieval failures, given as a string error code.
 */
namespace GARTARO.C1.Cloud.Fetcher.ErrorHandling
{
	public interface ITokenProviderErrorLogger
	{
		void LogTokenRetrievalError(string argErrorCode);
	}
}
