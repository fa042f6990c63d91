/*
 * Declares one asynchronous token request whose outcome arrives through callbacks: an identity
 * response on success or an activation code on error.
 */
using System;
using System.Threading.Tasks;
using GARTARO.C1.IdentityManagement.ActivationResults;
using GARTARO.C1.IdentityManagement.ResponseMessages;

namespace GARTARO.C1.Cloud.BriviVelLive.Fetcher
{
    public interface ITokenFetcher
    {
        Task GetToken(string argClientId, Action<IdentityResponse> argSuccess, Action<ActivationResponseEnum> argError, bool argForceRefreshToken);
    }
}
