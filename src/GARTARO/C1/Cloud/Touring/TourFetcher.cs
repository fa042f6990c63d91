/*
 * Requests a guided tour from the cloud service and returns the response body as a string, or null
 * when no tour is available or the call fails. The constructor adds product and OS entries to the
 * User-Agent of the shared HttpClient. FetchTourAsync builds the body through TourRequestInfo. It
 * then picks the general or the specific-tour endpoint from the request's situation. Failures are
 * reported to the optional error logger and do not propagate.
 */
using System;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Threading.Tasks;
using GARTARO.C1.Framework;

namespace GARTARO.C1.Cloud.Touring
{
    public class TourFetcher : ITourFetcher
    {
        private readonly HttpClient m_client;
        private readonly ILog m_logger;
        private readonly ITourFetcherErrorLogger m_errorLogger;

        public TourFetcher(HttpClient argClient, string argProductVersion, string argProductName, ITourFetcherErrorLogger argErrorLogger = null, ILog argLogger = null)
        {
            m_client = argClient;
            m_errorLogger = argErrorLogger;
            m_logger = argLogger;
            // Product Header
            m_client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(Uri.EscapeDataString(argProductName), argProductVersion));
            // OS Version Header
            m_client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(Uri.EscapeDataString(Environment.OSVersion.Platform.ToString()), Environment.OSVersion.Version.ToString()));
        }

        public async Task<string> FetchTourAsync(string argAccessToken, ITourFetcherInfoProvider argInfoProvider)
        {
            string requestJson = TourRequestInfo.GenerateTourRequestJsonBody(argInfoProvider);
            m_logger?.LogLineApplication("FetchTourAsync Requesting tour...");

            // Only the calledForSpecificTour situation is routed to the specific-tour endpoint.
            bool getSpecificTour = argInfoProvider.TourRequest.Situation == TourSituation.calledForSpecificTour;
            return await GetTourFromService(argAccessToken, requestJson, getSpecificTour);

        }

        private async Task<string> GetTourFromService(string argAccessToken, string argRequestJson, bool argGetSpecificTour)
        {
            string url = argGetSpecificTour ? TourRequestInfo.GetSpecificTourPath : TourRequestInfo.GetTourPath;
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Post, url))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue(Config.ApiConstants.c_authenticationBearerHeader, argAccessToken);
                    request.Content = new StringContent(argRequestJson);
                    var response = await m_client.SendAsync(request);

                    switch (response.StatusCode)
                    {
                        case System.Net.HttpStatusCode.OK:
                            var tourResponse = response.Content.ReadAsStringAsync().Result;
                            m_logger?.LogLineApplication("FetchTourAsync Received tour");
                            return tourResponse;
                        // A 204 means there is no tour to show. For a general request this is
                        // expected and stays silent; for a named tour it is logged as an error.
                        // Both cases return null.
                        case System.Net.HttpStatusCode.NoContent:
                            if (argGetSpecificTour)
                            {
                                m_errorLogger?.LogTourFetchError(response.StatusCode, response.ToString());
                            }
                            return null;
                        // Any other status is logged and yields null.
                        default:
                            m_errorLogger?.LogTourFetchError(response.StatusCode, response.ToString());
                            return null;
                    }
                }
            }
            catch (HttpRequestException httpRequestException)
            {
                m_errorLogger?.LogHttpRequestException(httpRequestException);
            }
            catch (Exception e)
            {
                m_errorLogger?.LogGenericException(e);
            }

            return null;
        }
    }
}
