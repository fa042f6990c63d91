/*
 * Builds the request body for the guided-tour endpoints and holds their absolute URLs. Values from
 * the info provider are gathered into a dictionary under fixed JSON key names. A tourName entry is
 * added only when the request carries a name. Newtonsoft then serializes the dictionary as
 * indented JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARTARO.C1.Cloud.Touring
{
    public class TourRequestInfo
    {
        public const string c_baseURL = "https://segmentation.service.example/";
        private const string c_getTourPath = "api/v1/guided-tour/retrieve";
        private const string c_getSpecificTourPath = "api/v1/guided-tour/retrieve-specific";
        // path info
        public const string GetTourPath = c_baseURL + c_getTourPath;
        public const string GetSpecificTourPath = c_baseURL + c_getSpecificTourPath;
        // body info
        private const string c_isTrialKey = "isTrial";
        private const string c_trialDaysLeftKey = "trialDaysLeft";
        private const string c_languageCodeKey = "languageCode";
        private const string c_platformKey = "platform";
        private const string c_situationKey = "situation";
        private const string c_applicationVariantKey = "applicationVariant";
        private const string c_tourNameKey = "tourName";

        public static string GenerateTourRequestJsonBody(ITourFetcherInfoProvider argInfoProvider)
        {
            Dictionary<string, object> requestDictionary = GetRequestDictionary(argInfoProvider);
            string tourName = argInfoProvider.TourRequest.TourName;
            // The key is left out rather than sent as null when there is no name, so a general
            // request carries six fields and a named request seven.
            if(tourName != null)
                requestDictionary.Add(c_tourNameKey, tourName);
            return JsonConvert.SerializeObject(requestDictionary, Formatting.Indented);
        }

        private static Dictionary<string, object> GetRequestDictionary(ITourFetcherInfoProvider argInfoProvider)
        {
            return new Dictionary<string, object>
            {
                { c_isTrialKey, argInfoProvider.IsTrial },
                { c_languageCodeKey, argInfoProvider.UiCulture },
                { c_trialDaysLeftKey, argInfoProvider.TrialDaysLeft },
                { c_platformKey, argInfoProvider.Platform },
                { c_situationKey, argInfoProvider.TourRequest.Situation.ToString() },
                { c_applicationVariantKey, argInfoProvider.ApplicationVariant },
            };
        }
    }
}
