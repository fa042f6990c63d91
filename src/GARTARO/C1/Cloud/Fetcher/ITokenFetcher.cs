/*
 * Requests a token by client id and registration key, reporting an IdentityResponse or an
 * ActivationResponseEnum through callbacks; a login dialog is allowed by default.
 */
using System;
using GARTARO.C1.IdentityManagement.ActivationResults;
using System.Threading.Tasks;
using GARTARO.C1.IdentityManagement.ResponseMessages;

namespace GARTARO.C1.Cloud.Fetcher
{
	public interface ITokenFetcher
	{
		Task GetToken(string argClientId, string argRegistrationKey, Action<IdentityResponse> argSuccess, Action<ActivationResponseEnum> argError, bool argShowLoginDialogIfNeeded = true);
	}
}
