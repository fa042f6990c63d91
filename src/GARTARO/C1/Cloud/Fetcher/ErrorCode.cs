/*
 * Failure categories for cloud fetches; unknown comes first, so it is the enum's default value.
 */
namespace GARTARO.C1.Cloud.Fetcher;

public enum ErrorCode
{
	unknown,
	unauthorized,
	paymentRequired,
	denied,
	notFound,
	unprocessableEntity,
	upgradeRequired,
	preconditionRequired,
	server,
	disconnected,
	offline,
	expired,
	ignored,
	conflict,
}
