using System;
using System.Net.Http;

namespace GARTARO.C1.Cloud.BriviVelLive
{
    internal static class LiveHttpClient
    {
        /// <summary>
        /// One shared client for the whole process, with the default request timeout of 240
        /// seconds.
        /// </summary>
        public static HttpClient HttpClient = new HttpClient()
        {
            BaseAddress = new Uri("https://live.photoservice.example/"),
            Timeout = TimeSpan.FromSeconds(Config.ApiConstants.c_defaultRequestTimeoutInSeconds)
        };
    }
}
