namespace GARTARO.C1.IdentityManagement.ResponseMessages
{
    /// <summary>
    /// The outcome of a token request: the access token and what it says of the account.
    /// </summary>
    public class IdentityResponse
    {
        public bool Success { get; set; }
        public string AccessToken { get; set; }
        public TokenInfo TokenInfo { get; set; } = new TokenInfo();

        /// <summary>
        /// A response without success and without a token.
        /// </summary>
        public static IdentityResponse NotSuccessResponse()
        {
            return new IdentityResponse { Success = false };
        }
    }

    public class TokenInfo
    {
        public string ProfileId { get; set; }
    }

    /// <summary>
    /// The error of an interactive sign-in.
    /// </summary>
    public class IdentityErrorInfo
    {
        public ActivationResults.ActivationResponseEnum ActivationResponseCode { get; set; }
    }
}
