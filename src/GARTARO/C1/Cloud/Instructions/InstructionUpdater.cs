/*
 * Posts an instruction-completion result to the cloud service and reports the outcome as a
 * boolean. The public method builds the JSON body through InstructionRequestInfo and hands it to a
 * private call. That call attaches a bearer token, sends the POST and treats only HTTP 200 as
 * success. Any other status, or any thrown exception, is logged and yields false.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using GARTARO.C1.Framework;

namespace GARTARO.C1.Cloud.Instructions
{
    public class InstructionUpdater
    {
        private readonly HttpClient m_client;
        private readonly ILog m_logger;

        /// <summary>
        /// The logger is optional; every log call uses ?. so a null logger only skips logging.
        /// </summary>
        public InstructionUpdater(HttpClient argClient, ILog argLogger = null)
        {
            m_client = argClient;
            m_logger = argLogger;
        }

        public async Task<bool> CompleteInstructionAsync(string argAccessToken, string argTourID,  InstructionResult argResult)
        {
            m_logger?.LogLineApplication("CompleteInstructionAsync Updating instruction Status...");

            string requestJson = InstructionRequestInfo.GenerateUpdateRequestJsonBody(argTourID, argResult);
            return await CompleteInstructionServiceCallAsync(argAccessToken, requestJson);
        }

        private async Task<bool> CompleteInstructionServiceCallAsync(string argAccessToken, string argRequestJson)
        {
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Post, InstructionRequestInfo.UPDATE_INSTRUCTION_PATH))
                {
                    // The token is sent unchanged under the bearer scheme name taken from the
                    // config constants.
                    request.Headers.Authorization = new AuthenticationHeaderValue(Config.ApiConstants.c_authenticationBearerHeader, argAccessToken);
                    request.Content = new StringContent(argRequestJson);
                    var response = await m_client.SendAsync(request);

                    // Only 200 counts as success; a 201 or 204, for example, falls through to the
                    // false path.
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        m_logger?.LogLineApplication("CompleteInstructionServiceCallAsync Successful");
                        return true;
                    }

                    m_logger?.LogLineAndDebugFail($"CompleteInstructionServiceCallAsync Error: {response.StatusCode}. Response: {response}");
                    return false;
                }
            }
            catch (Exception e)
            {
                m_logger?.LogExceptionAndDebugFailApplication(e, "Unexpected error. ");
                return false;
            }
        }
    }
}
