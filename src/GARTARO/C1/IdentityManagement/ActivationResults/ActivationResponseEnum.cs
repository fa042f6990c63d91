namespace GARTARO.C1.IdentityManagement.ActivationResults
{
    /// <summary>
    /// Why a token could not be had, as the sign-in service reports it.
    /// </summary>
    public enum ActivationResponseEnum
    {
        CheckConnection,
        LoginFailed,
        UserNeedToSignIn,
        AccountDeactivated,
        CorruptedTokenCache,
        NotMatchProfileId,
        UserInteractionRequired,
        SignInForced
    }
}
