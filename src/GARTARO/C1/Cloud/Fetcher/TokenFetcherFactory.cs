/*
 * Holds the dependencies that every TokenFetcher needs and builds a new fetcher on each request.
 * The two create methods differ only in the force-refresh flag they pass. Each created fetcher
 * takes its own snapshot of m_claims, so changes to that dictionary affect only fetchers created
 * afterwards.
 */
using GARTARO.C1.IdentityManagement;
using GARTARO.C1.IdentityManagement.Interfaces;
using System.Collections.Generic;

namespace GARTARO.C1.Cloud.Fetcher
{
    public class TokenFetcherFactory : ITokenFetcherFactory
    {
        private readonly ITokenProvider m_tokenProvider;
        private readonly string m_uiLanguage;
        private readonly string[] m_scopes;
        private readonly IFetcherActionProvider m_actionsProvider;
        private readonly IDictionary<string, string> m_claims;


        /// <summary>
        /// Defaults the required claims to ResourceUUIDClaimKey with the value "*". TokenFetcher
        /// both sends this as a query parameter and compares it literally against the access token.
        /// </summary>
        public TokenFetcherFactory(ITokenProvider argTokenProvider, string argUiLanguage, IFetcherActionProvider argFetcherActionProvider, string[] argScopes)
            : this(argTokenProvider, argUiLanguage, argFetcherActionProvider, argScopes, new Dictionary<string, string> { { TokenRequestKeys.ResourceUUIDClaimKey, "*" } })
        { }

        public TokenFetcherFactory(ITokenProvider argTokenProvider, string argUiLanguage, IFetcherActionProvider argFetcherActionProvider, string[] argScopes, IDictionary<string, string> argClaims)
        {
            m_tokenProvider = argTokenProvider;
            m_uiLanguage = argUiLanguage;
            m_actionsProvider = argFetcherActionProvider;
            m_scopes = argScopes;
            m_claims = argClaims;
        }

        public ITokenFetcher CreateFetcherWithForceRefresh()
        {
            return new TokenFetcher(m_tokenProvider, m_uiLanguage, m_actionsProvider, m_scopes, true, m_claims);
        }

        public ITokenFetcher CreateFetcherNoForceRefresh()
        {
            return new TokenFetcher(m_tokenProvider, m_uiLanguage, m_actionsProvider, m_scopes, false, m_claims);
        }
    }
}
