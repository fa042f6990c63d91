using GARTARO.C1.IdentityManagement.Interfaces;

namespace GARTARO.C1.IdentityManagement
{
    /// <summary>
    /// Reports sign-in events to analytics; the library calls none of its members.
    /// </summary>
    public class IdentityAnalyticsReporter : IIdentityAnalyticsReporter
    {
    }
}
