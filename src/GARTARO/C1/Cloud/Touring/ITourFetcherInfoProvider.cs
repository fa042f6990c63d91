/*
 * Extends the cloud fetcher info with trial, platform, application variant and tour request
 * details.
 */
using GARTARO.C1.Cloud.Fetcher;

namespace GARTARO.C1.Cloud.Touring;

public interface ITourFetcherInfoProvider : ICloudFetcherInfoProvider
{
	int TrialDaysLeft { get; }
	bool IsTrial { get; }
	string Platform { get; }
	int ApplicationVariant { get; }
	TourRequest TourRequest { get; }
}
