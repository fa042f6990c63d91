using System;
using System.Threading.Tasks;
using GARTARO.C1.IdentityManagement.ActivationResults;
using GARTARO.C1.IdentityManagement.ResponseMessages;

namespace GARTARO.C1.IdentityManagement.Interfaces
{
    /// <summary>
    /// The sign-in service as the fetchers use it, handed in by the library's caller. Outcomes
    /// come through the callbacks.
    /// </summary>
    public interface ITokenProvider
    {
        Task AcquireTokenSilentAsync(bool argValidateClaims, TokenParameters argParameters,
            Action<ActivationResponseEnum> argOnError, Action<IdentityResponse> argOnSuccess, bool argForceRefresh);

        /// <summary>
        /// Whether a token was ever cached for the account.
        /// </summary>
        bool IsCacheAvaliable();

        Task<IdentityResponse> InteractiveTokenRequest(Action<IdentityErrorInfo> argOnError, string argUiLanguage,
            string argLicenseCode, int argAttempt = 0);
    }

    public interface IIdentityManager : ITokenProvider
    {
    }

    public interface IIdentityAnalyticsReporter
    {
    }
}
