/*
 * Tells whether a tour was requested by the system or by the user.
 */
namespace GARTARO.C1.Cloud.Touring;

public enum TourRequester
{
	System,
	User
}
