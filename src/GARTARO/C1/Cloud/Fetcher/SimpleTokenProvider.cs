/*
 * Fetches one access token on demand and returns it as a string, or null when the fetch fails; the
 * error is logged instead of thrown. The settings choose a force-refresh or a normal fetcher from
 * the factory and pass the login-prompt flag through to GetToken. The whole call is timed under a
 * label built from m_id.
 */
using GARTARO.C1.Framework.DebugHelpers;
using System.Threading.Tasks;
using GARTARO.C1.Cloud.Fetcher.ErrorHandling;
using GARTARO.C1.IdentityManagement.ActivationResults;
using GARTARO.C1.IdentityManagement.ResponseMessages;

namespace GARTARO.C1.Cloud.Fetcher
{
    /// <summary>
    /// Both flags default to false, so calling GetAccessToken with no argument neither forces a
    /// refresh nor prompts for login.
    /// </summary>
    public record struct TokenProviderSettings(bool ForceTokenRefresh = false, bool PromptLoginIfNeeded = false);

    public class SimpleTokenProvider : ISimpleTokenProvider
    {
        protected readonly string m_id;
        protected readonly ICloudFetcherInfoProvider m_infoProvider;
        protected readonly ITokenFetcherFactory m_tokenFetcherFactory;
        protected readonly ITokenProviderErrorLogger m_errorLogger;

        public SimpleTokenProvider(string argId, ITokenFetcherFactory argTokenFetcherFactory, ICloudFetcherInfoProvider argInfoProvider,
                                   ITokenProviderErrorLogger argErrorLogger)
        {
            m_id = argId;
            m_tokenFetcherFactory = argTokenFetcherFactory;
            m_infoProvider = argInfoProvider;
            m_errorLogger = argErrorLogger;
        }
        public async Task<string> GetAccessToken(TokenProviderSettings argSettings = new TokenProviderSettings())
        {
            using (new StopwatchTimer($"{m_id}: Getting Access Token"))
            {
                ITokenFetcher oauthFetcher = argSettings.ForceTokenRefresh 
                    ? m_tokenFetcherFactory.CreateFetcherWithForceRefresh() 
                    : m_tokenFetcherFactory.CreateFetcherNoForceRefresh();

                // Stays null unless GetToken invokes the success callback.
                string accessToken = null;
                await oauthFetcher.GetToken(m_infoProvider.ProductKey, m_infoProvider.RegistrationKey,
                    argSuccessResponse => { accessToken = argSuccessResponse.AccessToken; },
                    argIdentityErrorCode => { m_errorLogger?.LogTokenRetrievalError(argIdentityErrorCode.ToString()); },
                    argSettings.PromptLoginIfNeeded
                );

                return accessToken;
            }
        }
    }
}
