/*
 * Exposes read-only identity manager, client, product, culture and registration values for cloud
 * fetchers.
 */
using GARTARO.C1.IdentityManagement.Interfaces;

namespace GARTARO.C1.Cloud.Fetcher;

public interface ICloudFetcherInfoProvider
{
	IIdentityManager IdentityManager { get; }
	string ClientId { get; }
	string ProductKey { get; }
	string ClientName { get; }
	string ProductName { get; }
	string ProductVersion { get; }
	string UiCulture { get; }
	string RegistrationKey { get; }
}
