// Stand-in for the sign-in service: a plain stand-in that lets the library's token fetchers run,
// not a rebuild of that service.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARTARO.C1.IdentityManagement;
using GARTARO.C1.IdentityManagement.ActivationResults;
using GARTARO.C1.IdentityManagement.Interfaces;
using GARTARO.C1.IdentityManagement.ResponseMessages;

namespace CloudStandIn
{
    /// <summary>
    /// One account, signed out at first. Signed in, it hands out an unsigned JWT with the
    /// account's email, its profile id, the scopes and the extra query parameters as claims, and
    /// the same token again until a forced refresh asks for a new one.
    /// </summary>
    public class IdentityStandIn : IIdentityManager
    {
        public const string c_profileIdClaim = "profile_id";
        public const string c_scopeClaim = "scp";

        private readonly string m_email;
        private readonly string m_profileId;
        private readonly object m_lock = new object();
        private bool m_signedIn;
        private string m_token;
        private bool m_tokenHandedOut;

        public IdentityStandIn(string argEmail, string argProfileId)
        {
            m_email = argEmail;
            m_profileId = argProfileId;
        }

        public Task AcquireTokenSilentAsync(bool argValidateClaims, TokenParameters argParameters,
            Action<ActivationResponseEnum> argOnError, Action<IdentityResponse> argOnSuccess, bool argForceRefresh)
        {
            IdentityResponse response;
            lock (m_lock)
            {
                if (!m_signedIn)
                {
                    response = null;
                }
                else
                {
                    if (m_token == null || argForceRefresh)
                    {
                        m_token = NewToken(argParameters);
                    }
                    m_tokenHandedOut = true;
                    response = new IdentityResponse
                    {
                        Success = true,
                        AccessToken = m_token,
                        TokenInfo = new TokenInfo { ProfileId = m_profileId }
                    };
                }
            }

            if (response == null)
            {
                argOnError(ActivationResponseEnum.UserNeedToSignIn);
            }
            else
            {
                argOnSuccess(response);
            }
            return Task.CompletedTask;
        }

        public bool IsCacheAvaliable()
        {
            lock (m_lock)
            {
                return m_tokenHandedOut;
            }
        }

        /// <summary>
        /// Signs the account in, as if the user had done so in the sign-in window.
        /// </summary>
        public Task<IdentityResponse> InteractiveTokenRequest(Action<IdentityErrorInfo> argOnError, string argUiLanguage,
            string argLicenseCode, int argAttempt = 0)
        {
            lock (m_lock)
            {
                m_signedIn = true;
            }
            return Task.FromResult(new IdentityResponse { Success = true, TokenInfo = new TokenInfo { ProfileId = m_profileId } });
        }

        private string NewToken(TokenParameters argParameters)
        {
            var claims = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(ProtoJson.c_emailClaim, m_email),
                new KeyValuePair<string, string>(c_profileIdClaim, m_profileId),
                new KeyValuePair<string, string>(c_scopeClaim, string.Join(" ", argParameters.Scopes ?? new string[0]))
            };
            foreach (var parameter in argParameters.ExtraQueryParameters)
            {
                claims.Add(new KeyValuePair<string, string>(parameter.Key, parameter.Value ?? string.Empty));
            }
            return ProtoJson.UnsignedToken(claims);
        }
    }
}
