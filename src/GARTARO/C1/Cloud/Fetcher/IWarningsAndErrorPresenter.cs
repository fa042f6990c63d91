/*
 * Presents a profile error message and a sign-in warning that returns a bool.
 */
namespace GARTARO.C1.Cloud.Fetcher;

public interface IWarningsAndErrorPresenter
{
	void ShowIncorrectProfileErrorMessage();

	bool ShowSignInWarningDialog(bool argCacheAvaliable);
}
