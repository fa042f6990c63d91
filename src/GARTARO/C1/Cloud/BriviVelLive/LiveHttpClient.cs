using System;
using System.Net.Http;

namespace GARTARO.C1.Cloud.BriviVelLive
{
    internal static class LiveHttpClient
    {
        /// <summary>
        /// One shared client for the whole process. Its 240 second timeout matches
        /// c_defaultRequestTimeoutInSeconds.
        /// </summary>
        public static HttpClient HttpClient = new HttpClient()
        {
            BaseAddress = new Uri("https://live.photoservice.example/"),
            Timeout = TimeSpan.FromSeconds(240)
        };
    }
}
