using System.Diagnostics;

namespace GARTARO.C1.Framework
{
    /// <summary>
    /// Writes log lines to System.Diagnostics.Trace, prefixed with their level and tag.
    /// </summary>
    public static class Log
    {
        public enum TraceLevel
        {
            Info
        }

        public enum TraceTag
        {
            None
        }

        /// <summary>
        /// Writes one line to the trace listeners.
        /// </summary>
        public static void LogLine(TraceLevel argLevel, TraceTag argTag, string argLine)
        {
            Trace.WriteLine($"[{argLevel}] [{argTag}] {argLine}");
        }
    }
}
