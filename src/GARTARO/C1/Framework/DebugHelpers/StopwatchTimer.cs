using System;
using System.Diagnostics;

namespace GARTARO.C1.Framework.DebugHelpers
{
    /// <summary>
    /// Times the span from construction to Dispose and logs the name with the elapsed
    /// milliseconds.
    /// </summary>
    public sealed class StopwatchTimer : IDisposable
    {
        private readonly string m_name;
        private readonly Stopwatch m_stopwatch;

        public StopwatchTimer(string argName)
        {
            m_name = argName;
            m_stopwatch = Stopwatch.StartNew();
        }

        public void Dispose()
        {
            m_stopwatch.Stop();
            Log.LogLine(Log.TraceLevel.Info, Log.TraceTag.None, $"{m_name}: {m_stopwatch.ElapsedMilliseconds} ms");
        }
    }
}
