/*
 * Supplies an analytics reporter and app-level callbacks as delegates, including one that
 * deactivates and shuts down the app.
 */
using GARTARO.C1.IdentityManagement;
using System;

namespace GARTARO.C1.Cloud.Fetcher;

public interface IFetcherActionProvider
{
	IdentityAnalyticsReporter AnalyticsReporter { get; }
	Action<string> ClearForceSignIn { get; }
	Action DeactivateAndShutDownApp { get; }
	Func<bool, bool> ShowSignInWarningDialog { get; }
	Action ShowIncorrectProfileErrorMessage { get; }
}
