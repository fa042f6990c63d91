// Stand-in for the cloud services: the service that answers guided-tour and instruction
// requests, with a small tour catalogue (tours.json) beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    /// <summary>
    /// Answers guided-tour requests from the tours array of tours.json, which is read once at
    /// construction, and records instruction outcomes in memory. Tours are matched by situation and
    /// trial flag, where a null trial matches both, or else by name. Answer returns the first match
    /// that has content in the requested language or its base language, or 204 when none has.
    /// </summary>
    public class TourService
    {
        private const string c_catalogueFile = "tours.json";

        private readonly JArray m_catalogue;
        private readonly Dictionary<string, string> m_instructionResults = new Dictionary<string, string>();
        private readonly object m_lock = new object();

        public TourService()
        {
            m_catalogue = (JArray)JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, c_catalogueFile)))["tours"];
        }

        public void Map(WebApplication argApp)
        {
            argApp.MapPost("/api/v1/guided-tour/retrieve", async (HttpRequest request) =>
            {
                JObject body = await ReadBody(request);
                string situation = (string)body["situation"];
                bool isTrial = (bool?)body["isTrial"] ?? false;
                return Answer(m_catalogue.Children<JObject>().Where(t => (string)t["situation"] == situation
                    && (t["trial"].Type == JTokenType.Null || (bool)t["trial"] == isTrial)), body);
            });
            argApp.MapPost("/api/v1/guided-tour/retrieve-specific", async (HttpRequest request) =>
            {
                JObject body = await ReadBody(request);
                string tourName = (string)body["tourName"];
                return Answer(m_catalogue.Children<JObject>().Where(t => (string)t["name"] == tourName), body);
            });
            argApp.MapPost("/api/v1/instruction/complete", async (HttpRequest request) =>
            {
                JObject body = await ReadBody(request);
                string instruction = (string)body["instruction"];
                string type = (string)body["type"];
                if (string.IsNullOrEmpty(instruction) || (type != "completed" && type != "error"))
                {
                    return Results.BadRequest();
                }
                lock (m_lock)
                {
                    m_instructionResults[instruction] = type;
                }
                return Results.Ok();
            });
        }

        private static async Task<JObject> ReadBody(HttpRequest argRequest)
        {
            using (var reader = new StreamReader(argRequest.Body))
            {
                return JObject.Parse(await reader.ReadToEndAsync());
            }
        }

        /// <summary>
        /// The first of the tours that has the request's language (or its language without the
        /// region), in that language; 204 when none has.
        /// </summary>
        private static IResult Answer(IEnumerable<JObject> argTours, JObject argBody)
        {
            string language = (string)argBody["languageCode"] ?? string.Empty;
            string[] wanted = { language, language.Split('-')[0] };
            foreach (JObject tour in argTours)
            {
                JObject content = (JObject)tour["content"];
                string found = wanted.FirstOrDefault(l => content[l] != null);
                if (found != null)
                {
                    var answer = new JObject { ["name"] = tour["name"], ["languageCode"] = found };
                    answer.Merge(content[found]);
                    return Results.Content(answer.ToString(), "application/json");
                }
            }
            return Results.NoContent();
        }
    }
}
