/*
 * Drives both TokenFetcher classes with a ScriptedTokenProvider that returns scripted tokens or
 * errors and records each silent request's force-refresh flag and the number of interactive
 * requests. ActionProvider records the dialog answers and the actions taken. Tokens and errors
 * come back through callbacks into m_tokens and m_errors, and each test asserts which of the two a
 * scripted answer reached.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CloudStandIn;
using GARTARO.C1.Cloud.Fetcher;
using GARTARO.C1.IdentityManagement;
using GARTARO.C1.IdentityManagement.ActivationResults;
using Xunit;
using LiveTokenFetcher = GARTARO.C1.Cloud.BriviVelLive.Fetcher.TokenFetcher;

namespace GARTARO.C1.Cloud.Tests
{
    /// <summary>
    /// The claims check, the sign-in dialogs and the errors of both token fetchers.
    /// </summary>
    public class TokenFetcherTests
    {
        private readonly ActionProvider m_actions = new ActionProvider();
        private readonly List<string> m_tokens = new List<string>();
        private readonly List<ActivationResponseEnum> m_errors = new List<ActivationResponseEnum>();

        /// <summary>
        /// The fetcher requires the resource UUID claim to be "*". argForceRefresh and
        /// argShowDialogs vary per test, and all other arguments are fixed.
        /// </summary>
        private Task GetToken(ScriptedTokenProvider argProvider, bool argForceRefresh = false, bool argShowDialogs = true)
        {
            var fetcher = new TokenFetcher(argProvider, "en", m_actions, new[] { "scope" }, argForceRefresh,
                new Dictionary<string, string> { { TokenRequestKeys.ResourceUUIDClaimKey, "*" } });
            return fetcher.GetToken("client", "registration", r => m_tokens.Add(r.AccessToken), m_errors.Add, argShowDialogs);
        }

        /// <summary>
        /// Builds an unsigned token whose only claim is the resource UUID given.
        /// </summary>
        private static string TokenWithResource(string argResource)
        {
            return ProtoJson.UnsignedToken(new Dictionary<string, string> { { TokenRequestKeys.ResourceUUIDClaimKey, argResource } });
        }

        [Fact]
        public async Task MatchingClaims_GiveTheToken()
        {
            string token = TokenWithResource("*");
            var provider = new ScriptedTokenProvider(ScriptedTokenProvider.Token(token));

            await GetToken(provider);

            Assert.Equal(new[] { token }, m_tokens);
            // One silent request with no forced refresh was enough.
            Assert.Equal(new[] { false }, provider.SilentForceRefresh);
        }

        [Fact]
        public async Task ClaimMismatch_IsRetriedOnceWithAForcedRefresh()
        {
            // The first token's claim "other" does not match "*". The test expects the retry's
            // token "fresh" to be delivered even though it carries no claims.
            var provider = new ScriptedTokenProvider(ScriptedTokenProvider.Token(TokenWithResource("other")), ScriptedTokenProvider.Token("fresh"));

            await GetToken(provider);

            Assert.Equal(new[] { "fresh" }, m_tokens);
            // The flags false then true show exactly one retry, made with a forced refresh.
            Assert.Equal(new[] { false, true }, provider.SilentForceRefresh);
        }

        [Fact]
        public async Task ClaimMismatch_OnAForcedFetcher_IsACorruptedTokenCache()
        {
            var provider = new ScriptedTokenProvider(ScriptedTokenProvider.Token(TokenWithResource("other")));

            // A fetcher that already forces a refresh has no retry left, so a mismatch is reported
            // as CorruptedTokenCache.
            await GetToken(provider, argForceRefresh: true);

            Assert.Empty(m_tokens);
            Assert.Equal(new[] { ActivationResponseEnum.CorruptedTokenCache }, m_errors);
        }

        [Fact]
        public async Task ErrorsNoDialogCanMend_AreReportedAtOnce()
        {
            // CheckConnection is reported straight away, with no interactive request.
            var provider = new ScriptedTokenProvider(ActivationResponseEnum.CheckConnection);

            await GetToken(provider);

            Assert.Equal(new[] { ActivationResponseEnum.CheckConnection }, m_errors);
            Assert.Equal(0, provider.InteractiveRequests);
        }

        [Fact]
        public async Task DeclinedSignIn_ReportsUserNeedToSignInWithoutAnInteractiveRequest()
        {
            var provider = new ScriptedTokenProvider(ActivationResponseEnum.UserNeedToSignIn);
            // Declines the sign-in prompt.
            m_actions.SignInAnswer = false;

            await GetToken(provider);

            Assert.Equal(new[] { ActivationResponseEnum.UserNeedToSignIn }, m_errors);
            Assert.Equal(0, provider.InteractiveRequests);
        }

        [Fact]
        public async Task AccountDeactivated_CallsTheDeactivationAction()
        {
            // AccountDeactivated runs the deactivation action and reports no error.
            await GetToken(new ScriptedTokenProvider(ActivationResponseEnum.AccountDeactivated));

            Assert.Equal(1, m_actions.Deactivations);
            Assert.Empty(m_errors);
        }

        [Fact]
        public async Task SuppressedDialogs_ReportUserNeedToSignIn()
        {
            // With dialogs suppressed, the same answer is reported as UserNeedToSignIn and no
            // deactivation runs.
            await GetToken(new ScriptedTokenProvider(ActivationResponseEnum.AccountDeactivated), argShowDialogs: false);

            Assert.Equal(new[] { ActivationResponseEnum.UserNeedToSignIn }, m_errors);
            Assert.Equal(0, m_actions.Deactivations);
        }

        [Fact]
        public async Task NotMatchProfileId_ShowsTheProfileError()
        {
            // The silent UserNeedToSignIn leads to an interactive request that fails with
            // NotMatchProfileId. The test expects one profile error shown, that error reported,
            // and no profile id recorded.
            var provider = new ScriptedTokenProvider(ActivationResponseEnum.UserNeedToSignIn) { InteractiveError = ActivationResponseEnum.NotMatchProfileId };

            await GetToken(provider);

            Assert.Equal(1, m_actions.ProfileErrors);
            Assert.Equal(new[] { ActivationResponseEnum.NotMatchProfileId }, m_errors);
            Assert.Empty(m_actions.ProfileIds);
        }

        [Fact]
        public async Task LiveFetcher_DeclinedSignIn_GivesUserInteractionRequired()
        {
            var provider = new ScriptedTokenProvider(ActivationResponseEnum.UserInteractionRequired);
            // This constructor is given no dialog callbacks, and the test expects no interactive
            // request.
            var fetcher = new LiveTokenFetcher(provider, new IdentityAnalyticsReporter(), "en");

            await fetcher.GetToken("license", r => m_tokens.Add(r.AccessToken), m_errors.Add, false);

            Assert.Equal(new[] { ActivationResponseEnum.UserInteractionRequired }, m_errors);
            Assert.Equal(0, provider.InteractiveRequests);
        }

        [Fact]
        public async Task LiveFetcher_SignInForced_ShowsTheIdentityMessage()
        {
            var provider = new ScriptedTokenProvider(ActivationResponseEnum.UserInteractionRequired) { InteractiveError = ActivationResponseEnum.SignInForced };
            int shown = 0;
            // The fifth argument counts how often the identity message is shown, which the test
            // expects once when the interactive request ends in SignInForced.
            var fetcher = new LiveTokenFetcher(provider, "en", () => { }, () => true, () => shown++, new IdentityAnalyticsReporter());

            await fetcher.GetToken("license", r => m_tokens.Add(r.AccessToken), m_errors.Add, false);

            Assert.Equal(1, shown);
            Assert.Equal(new[] { ActivationResponseEnum.SignInForced }, m_errors);
        }
    }
}
