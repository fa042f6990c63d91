/*
 * Shares one HttpClient across all callers, with the service base address and the configured
 * default timeout set once.
 */
using System;
using System.Net.Http;

namespace GARTARO.C1.Cloud.BriviVelLive
{
	internal static class CloudHttpClient
	{
		public static HttpClient HttpClient = new HttpClient
		{
			BaseAddress = new Uri("https://live.photo-sessions.example/"),
			Timeout = TimeSpan.FromSeconds(Config.ApiConstants.c_defaultRequestTimeoutInSeconds)
		};
	}
}
