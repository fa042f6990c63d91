/*
 * Obtains an access token for cloud requests, first silently from the token provider and, when
 * needed, through an interactive sign-in that the user confirms first. GetToken runs the silent
 * request and then checks the token's claims against the configured ones. If they do not match and
 * this fetcher did not already force a refresh, it falls back to one forced silent refresh. Unless
 * dialogs are disallowed, the codes UserNeedToSignIn and AccountDeactivated go to
 * DisplayUserInfoDialog instead of argError. That method either signs in and calls GetToken again
 * or runs the deactivation action.
 */
using GARTARO.C1.Framework.Collections;
using GARTARO.C1.Framework.Utils;
using GARTARO.C1.IdentityManagement;
using GARTARO.C1.IdentityManagement.ActivationResults;
using GARTARO.C1.IdentityManagement.Interfaces;
using GARTARO.C1.IdentityManagement.ResponseMessages;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Threading.Tasks;

namespace GARTARO.C1.Cloud.Fetcher
{
    public class TokenFetcher : ITokenFetcher
    {
        /// <summary>
        /// This flag is passed to the first silent request. When it is true, a claim mismatch is
        /// reported as CorruptedTokenCache instead of triggering a refresh.
        /// </summary>
        private readonly bool m_forceRefreshToken;
        private readonly ITokenProvider m_tokenProvider;
        private readonly string m_uiLanguage;
        private readonly Action<string> m_clearWarningAndUpdateProfileId;
        /// <summary>
        /// Receives whether the provider has a token cache and returns whether the user agreed to
        /// sign in.
        /// </summary>
        private readonly Func<bool, bool> m_signInConfirmed;
        private readonly Action m_showIdentityErrorMessage;
        private readonly Action m_showDeactivationDialog;
        private readonly string[] m_scopes;
        private readonly IImmutableDictionary<string, string> m_claims;

        public TokenFetcher(ITokenProvider argTokenProvider
            , string argUiLanguage
            , IFetcherActionProvider argActionsProvider
            , string[] argScopes
            , bool argForceRefresh
            , IDictionary<string, string> argClaims)
        {
            m_tokenProvider = argTokenProvider;
            m_uiLanguage = argUiLanguage;
            m_clearWarningAndUpdateProfileId = argActionsProvider.ClearForceSignIn;
            m_signInConfirmed = argActionsProvider.ShowSignInWarningDialog;
            m_showIdentityErrorMessage = argActionsProvider.ShowIncorrectProfileErrorMessage;
            m_showDeactivationDialog = argActionsProvider.DeactivateAndShutDownApp;
            m_scopes = argScopes;
            m_forceRefreshToken = argForceRefresh;
            // ToImmutableDictionary takes a snapshot, so later changes to the factory's dictionary
            // do not reach this fetcher. A null dictionary throws here.
            m_claims = argClaims.ToImmutableDictionary();
        }

        public async Task GetToken(string argClientId, string argRegistrationKey, Action<IdentityResponse> argSuccess, Action<ActivationResponseEnum> argError, bool argShowLoginDialogIfNeeded = true)
        {
            // These are the defaults for the case where neither silent callback runs:
            // showWarningDialog stays true and errorResponse stays UserNeedToSignIn, so the
            // sign-in path follows.
            IdentityResponse identityResponse = IdentityResponse.NotSuccessResponse();
            ActivationResponseEnum errorResponse = ActivationResponseEnum.UserNeedToSignIn;
            bool validateClaims = false;
            bool showWarningDialog = true;

            Dictionary<string, string> extraParams = new Dictionary<string, string>
            {
                { TokenRequestKeys.RegistrationKey, argRegistrationKey},
                { TokenRequestKeys.ClientVersion, B2CConfig.ClientMajorMinorVersionString}
            };

            // Each claim is also sent as a query parameter. Dictionary.Add throws
            // ArgumentException if a claim key equals either of the two keys above.
            foreach (var kvp in m_claims)
            {
                extraParams.Add(kvp.Key, kvp.Value);
            }

            var tokenParams = new TokenParameters()
                .WithExtraQueryParameters(extraParams)
                .WithScopes(m_scopes);

            await m_tokenProvider.AcquireTokenSilentAsync(validateClaims, tokenParams,
                argErrorCode =>
                {
                    errorResponse = argErrorCode;
                    // Only these two codes are deferred to the dialog path. Any other code goes to
                    // argError at once, and GetToken then returns at the showWarningDialog check.
                    showWarningDialog = errorResponse == ActivationResponseEnum.UserNeedToSignIn
                        || errorResponse == ActivationResponseEnum.AccountDeactivated;
                    if (!showWarningDialog)
                    {
                        argError(errorResponse);
                    }
                },
                argSuccessResponse =>
                {
                    showWarningDialog = false;
                    identityResponse = argSuccessResponse;
                },
                m_forceRefreshToken);

            // The success callback above only stores the response. Success is reported here, after
            // the claims check, and this call does nothing when the silent request failed.
            await ForceAcquireTokenSilentlyOnClaimMismatch(identityResponse, argSuccess, argError, tokenParams);

            if (!showWarningDialog)
            {
                return;
            }

            // With dialogs disallowed, the reported error is always UserNeedToSignIn, even when
            // the silent request returned AccountDeactivated.
            if (!argShowLoginDialogIfNeeded)
            {
                argError(ActivationResponseEnum.UserNeedToSignIn);
                return;
            }

            await DisplayUserInfoDialog(argClientId, argRegistrationKey, argSuccess, argError, errorResponse);
        }

        private async Task ForceAcquireTokenSilentlyOnClaimMismatch(IdentityResponse argIdentityResponse
            , Action<IdentityResponse> argSuccess
            , Action<ActivationResponseEnum> argError
            , TokenParameters argTokenParams)
        {
            if (!argIdentityResponse.Success || string.IsNullOrEmpty(argIdentityResponse.AccessToken))
            {
                return;
            }

            bool accessTokenClaimsMatch = ValidateAccessTokenClaims(argIdentityResponse.AccessToken);
            if (accessTokenClaimsMatch)
            {
                argSuccess(argIdentityResponse);
            }
            else if (m_forceRefreshToken)
            {
                // A fetcher that already forced a refresh does not retry; the mismatch is reported
                // as CorruptedTokenCache.
                argError(ActivationResponseEnum.CorruptedTokenCache);
            }
            else
            {
                // This is one retry with forceRefresh true. Its token goes to argSuccess without a
                // second claims check, and any error code becomes CorruptedTokenCache.
                await m_tokenProvider.AcquireTokenSilentAsync(false, argTokenParams,
                    argErrorCode =>
                    {
                        argError(ActivationResponseEnum.CorruptedTokenCache);
                    },
                    argSuccessResponse =>
                    {
                        argSuccess(argSuccessResponse);
                    },
                    true);
            }
        }

        private bool ValidateAccessTokenClaims(string argAccessToken)
        {
            if (string.IsNullOrEmpty(argAccessToken))
            {
                return false;
            }

            // With no configured claims, any non-empty token passes without being parsed.
            if (m_claims.IsNullOrEmpty())
            {
                return true;
            }

            // ReadToken only parses the token and does not check its signature. It throws on a
            // string that is not a well-formed token, rather than returning false.
            var accessToken = new JwtSecurityTokenHandler().ReadToken(argAccessToken);
            if (accessToken is not JwtSecurityToken token)
            {
                return false;
            }

            // Each configured claim must equal, as an exact string, the first token claim of that
            // type; a missing claim gives null and fails. With the factory's default claims, the
            // token must carry the literal value "*" for the resource UUID key.
            return m_claims.All(claim => claim.Value == token.Claims.FirstOrDefault(c => c.Type == claim.Key)?.Value);
        }

        private async Task DisplayUserInfoDialog(string argClientId
            , string argRegistrationKey
            , Action<IdentityResponse> argSuccess
            , Action<ActivationResponseEnum> argError
            , ActivationResponseEnum argResponse)
        {
            switch (argResponse)
            {
                case ActivationResponseEnum.UserNeedToSignIn:
                    IdentityResponse identityResponse = await RequestSignIn(argError, argClientId);
                    if (identityResponse.Success)
                    {
                        // After a successful sign-in the whole flow restarts, so the new token
                        // goes through the same silent request and claims check.
                        await GetToken(argClientId, argRegistrationKey, argSuccess, argError, true);
                    }

                    break;
                case ActivationResponseEnum.AccountDeactivated:
                    m_showDeactivationDialog();
                    break;
            }
        }

        public async Task<IdentityResponse> RequestSignIn(Action<ActivationResponseEnum> argOnError, string argLicenseCode)
        {
            // If the user declines, UserNeedToSignIn is reported and no interactive request is
            // made.
            if (!m_signInConfirmed(m_tokenProvider.IsCacheAvaliable()))
            {
                argOnError(ActivationResponseEnum.UserNeedToSignIn);
                return IdentityResponse.NotSuccessResponse();
            }

            var identityResponse = await m_tokenProvider.InteractiveTokenRequest(error =>
            {
                if (error.ActivationResponseCode == ActivationResponseEnum.NotMatchProfileId)
                {
                    m_showIdentityErrorMessage();
                }
                argOnError(error.ActivationResponseCode);
            }
            , m_uiLanguage
            , argLicenseCode);

            if (identityResponse.Success)
            {
                // Only a successful interactive sign-in clears the sign-in warning and stores the
                // profile id. A null profile id is passed on as an empty string.
                m_clearWarningAndUpdateProfileId(identityResponse.TokenInfo.ProfileId ?? string.Empty);
            }
            return identityResponse;
        }
    }
}
