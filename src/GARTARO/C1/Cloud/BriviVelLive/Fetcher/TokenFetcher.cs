/*
 * Gets an access token for a client id, trying silent acquisition first and falling back to
 * interactive sign-in. GetToken moves to RequestSignIn only on a UserInteractionRequired error or
 * when neither provider callback fires. RequestSignIn opens interactive sign-in only if the
 * confirmation delegate returns true. After a successful sign-in, GetToken runs again to fetch the
 * token silently. The injected delegates confirm sign-in, show an error for forced sign-in and
 * clear forced sign-in data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARTARO.C1.IdentityManagement;
using GARTARO.C1.IdentityManagement.ActivationResults;
using GARTARO.C1.IdentityManagement.Interfaces;
using GARTARO.C1.IdentityManagement.ResponseMessages;
using GARTARO.ResharperAnnotations;

namespace GARTARO.C1.Cloud.BriviVelLive.Fetcher
{
	public class TokenFetcher : ITokenFetcher
	{
		[NotNull]
		private readonly ITokenProvider m_tokenProvider;
		[NotNull]
		private readonly IIdentityAnalyticsReporter m_analyticsReporter;
		[NotNull]
		private readonly string m_uiLanguage;
		[NotNull]
		private readonly Action m_clearForceSignInData;
		[NotNull]
		private readonly Func<bool> m_signInConfirmed;
		[NotNull]
		private readonly Action m_showIdentityErrorMessage;
		
		/// <summary>
		/// With these defaults sign-in is never confirmed, so RequestSignIn reports
		/// UserInteractionRequired instead of opening interactive sign-in, and the other two hooks
		/// do nothing.
		/// </summary>
		public TokenFetcher([NotNull]ITokenProvider argTokenProvider, [NotNull]IIdentityAnalyticsReporter argAnalyticsReporter, [NotNull]string argUiLanguage) : this(argTokenProvider, argUiLanguage, () => { }, () => false, () => { }, argAnalyticsReporter)
		{
		}

		public TokenFetcher([NotNull]ITokenProvider argTokenProvider, [NotNull]string argUiLanguage, [NotNull]Action argClearForceSignInData, [NotNull]Func<bool> argSignInConfirmed, [NotNull]Action argShowIdentityErrorMessage, [NotNull] IIdentityAnalyticsReporter argAnalyticsReporter)
		{
			m_tokenProvider = argTokenProvider;
			m_uiLanguage = argUiLanguage;
			m_clearForceSignInData = argClearForceSignInData;
			m_signInConfirmed = argSignInConfirmed;
			m_showIdentityErrorMessage = argShowIdentityErrorMessage;
			m_analyticsReporter = argAnalyticsReporter;
		}


		public async Task GetToken(string argClientId, Action<IdentityResponse> argSuccess, Action<ActivationResponseEnum> argError, bool argForceRefreshToken)
		{
			bool tryAcquireTokenInteractively = false;
			// Starts true, so if the provider calls neither callback, interactive sign-in is still
			// attempted.
			bool requestSignIn = true;
			TokenParameters param = new TokenParameters()
				.WithExtraQueryParameter(new KeyValuePair<string, string>(TokenRequestKeys.LicenseCode, argClientId))
				.WithExtraQueryParameter(new KeyValuePair<string, string>(TokenRequestKeys.ResourceUUIDKey, "*"))
				.WithScopes(TokenRequestKeys.BriviVelLiveScopes);

			await m_tokenProvider.AcquireTokenSilentAsync(tryAcquireTokenInteractively, param, argErrorCode =>
			{
				// if silent aquiring fails, invoke InteractiveTokenRequest
				requestSignIn = argErrorCode == ActivationResponseEnum.UserInteractionRequired;
				if (!requestSignIn)
				{
					argError(argErrorCode);
				}
			}, argSuccessResponse =>
			{
				requestSignIn = false;
				argSuccess(argSuccessResponse);
			}, argForceRefreshToken);

			if (!requestSignIn)
			{
				return;
			}

			IdentityResponse identityResponse = await RequestSignIn(argError, argClientId);
			if (identityResponse.Success)
			{
				// After a successful sign-in the whole flow starts again with the same arguments,
				// so the token is delivered through the silent path's success callback.
				await GetToken( argClientId, argSuccess, argError, argForceRefreshToken);
			}
		}

		public async Task<IdentityResponse> RequestSignIn(Action<ActivationResponseEnum> argOnError, string argLicenseCode)
		{
			if (!m_signInConfirmed())
			{
				// Without confirmation the caller gets UserInteractionRequired and a not-success
				// response, so GetToken stops without retrying.
				argOnError(ActivationResponseEnum.UserInteractionRequired);
				return IdentityResponse.NotSuccessResponse();
			}

			IdentityResponse response = await m_tokenProvider.InteractiveTokenRequest(error =>
			{
				// A forced sign-in error also shows the identity error message before its code is
				// forwarded.
				if (error.ActivationResponseCode == ActivationResponseEnum.SignInForced)
				{
					m_showIdentityErrorMessage();
				}
				argOnError(error.ActivationResponseCode);
			}, m_uiLanguage, argLicenseCode, 0);

			// Forced sign-in data is cleared only after a successful interactive sign-in and is
			// kept on failure.
			if (response.Success)
			{
				// Clear data if sign in succeeded
				m_clearForceSignInData();
			}

			return response;
		}
	}
}
