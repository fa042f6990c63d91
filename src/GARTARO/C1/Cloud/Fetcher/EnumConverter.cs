/*
 * Maps identity activation results to cloud fetcher error codes, so a failed token refresh reaches
 * the same error callback as an HTTP failure.
 */
using GARTARO.C1.IdentityManagement.ActivationResults;

namespace GARTARO.C1.Cloud.Fetcher
{
    public static class EnumConverter
    {
        public static ErrorCode ConvertToCloudFetcherError(ActivationResponseEnum argIdentityResponse)
        {
            switch (argIdentityResponse)
            {
                case ActivationResponseEnum.CheckConnection:
                    return ErrorCode.offline;

                case ActivationResponseEnum.LoginFailed:
                    return ErrorCode.unknown;

                // Any other activation result maps to ignored.
                default:
                    return ErrorCode.ignored;
            }
        }
    }
}
