using System;
using System.Reflection;

namespace GARTARO.C1.Framework.Utils
{
    public static class B2CConfig
    {
        /// <summary>
        /// The running program's version as "major.minor", sent with token requests.
        /// </summary>
        public static string ClientMajorMinorVersionString
        {
            get
            {
                Version version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
                return $"{version.Major}.{version.Minor}";
            }
        }
    }
}
