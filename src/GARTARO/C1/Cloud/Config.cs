/*
 * Holds shared constants for the cloud HTTP calls: the JSON content type, request header names,
 * the bearer scheme name and request timeouts in seconds.
 */
namespace GARTARO.C1.Cloud
{
    public static class Config
    {
        public static class ApiConstants
        {
            public const string c_contentTypeJson = "application/json";

            /// <summary>
            /// Header names are lower-case, which works because HTTP header names compare
            /// case-insensitively.
            /// </summary>
            public const string c_authorization         = "authorization";
            public const string c_clientIdHeader        = "x-co-client-principal-id";
            public const string c_clientNameHeader      = "x-co-client-principal-name";
            public const string c_azureRefIDHeader      = "x-azure-ref";
            public const string c_coRefIDHeader         = "x-co-ref";
            public const string c_analyticsCustomHeader = "x-co-analytics";

            /// <summary>
            /// The timeout of the shared live and sync HttpClients; the blob HttpClient takes the
            /// download one.
            /// </summary>
            public const int c_defaultRequestTimeoutInSeconds  = 240;
            /// <summary>
            /// The download timeout is half the default one: 120 seconds against 240.
            /// </summary>
            public const int c_downloadFileRequestTimeoutInSeconds = 120;
            public const string c_authenticationBearerHeader = "Bearer";
        }
    }
}
