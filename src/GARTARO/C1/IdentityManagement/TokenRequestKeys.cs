namespace GARTARO.C1.IdentityManagement
{
    /// <summary>
    /// Names of the query parameters and claims of token requests, and the live service's scopes.
    /// </summary>
    public static class TokenRequestKeys
    {
        public const string RegistrationKey = "registration_key";
        public const string ClientVersion = "client_version";
        public const string LicenseCode = "license_code";
        public const string ResourceUUIDKey = "resource_uuid";
        public const string ResourceUUIDClaimKey = "resource_uuid";
        public static readonly string[] BriviVelLiveScopes = { "live.read", "live.write" };
    }
}
