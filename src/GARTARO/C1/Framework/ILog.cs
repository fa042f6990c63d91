using System;

namespace GARTARO.C1.Framework
{
    /// <summary>
    /// The application's logger, handed in by the caller.
    /// </summary>
    public interface ILog
    {
        void LogLineApplication(string argLine);

        /// <summary>
        /// Logs the line and fails a debug assertion with it.
        /// </summary>
        void LogLineAndDebugFail(string argLine);

        void LogExceptionAndDebugFailApplication(Exception argException, string argLine);
    }
}
