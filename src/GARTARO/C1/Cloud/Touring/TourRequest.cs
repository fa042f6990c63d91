/*
 * Immutable value that records why a tour is requested, who requested it and an optional tour
 * name. The public constructors put a named request into the calledForSpecificTour situation.
 * Unnamed requests keep a null name and the System requester.
 */
using System;

namespace GARTARO.C1.Cloud.Touring
{
    public readonly record struct TourRequest : IEquatable<TourRequest>
    {
        public TourSituation Situation { get; }
        public TourRequester Requester { get; }
        public string TourName { get; }

        private TourRequest(TourSituation argSituation, TourRequester argRequester = TourRequester.System, string argTourName = null)
        {
            Situation = argSituation;
            Requester = argRequester;
            TourName = argTourName;
        }

        /// <summary>
        /// A named tour always implies the specific-tour situation, which TourFetcher uses to
        /// choose its endpoint.
        /// </summary>
        public TourRequest(string argTourName, TourRequester argRequester = TourRequester.System) : this(TourSituation.calledForSpecificTour, argRequester, argTourName)
        {
        }

        /// <summary>
        /// The requester is fixed to System here; only the named-tour constructor lets a caller
        /// choose it.
        /// </summary>
        public TourRequest(TourSituation argSituation = TourSituation.openedCO) : this(argSituation, TourRequester.System)
        {
        }
    }
}
