/*
 * Builds the JSON body that marks an instruction complete, pairing the given tour ID with a
 * result, and exposes the absolute endpoint URL it is posted to.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARTARO.C1.Cloud.Instructions
{
    public static class InstructionRequestInfo
    {
        public const string c_baseURL = "https://segmentation.service.example/";

        private const string c_instructionKey = "instruction";
        private const string c_typeKey = "type";

        private const string c_updateInstructionPath = "api/v1/instruction/complete";
        /// <summary>
        /// Joined at compile time from the base URL and the path, so callers post to one absolute
        /// address.
        /// </summary>
        public const string UPDATE_INSTRUCTION_PATH = c_baseURL + c_updateInstructionPath;

        public static string GenerateUpdateRequestJsonBody(string argTourID, InstructionResult argResult)
        {
            var requestDictionary = new Dictionary<string, object>
            {
                { c_instructionKey, argTourID },
                { c_typeKey, argResult }
            };

            JsonSerializerSettings settings = new JsonSerializerSettings();
            // StringEnumConverter writes the result enum by its member name rather than by its
            // numeric value.
            settings.Converters.Add(new StringEnumConverter());

            return JsonConvert.SerializeObject(requestDictionary, Formatting.Indented, settings);
        }
    }
}
