/*
 * Lists two tour situations: openedCO and a call for a specific tour.
 */
namespace GARTARO.C1.Cloud.Touring;

public enum TourSituation
{
	openedCO,
	calledForSpecificTour
}
