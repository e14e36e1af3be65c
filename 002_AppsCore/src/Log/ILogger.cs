using System;

namespace Apps.Core.Log
{
    /// <summary>
    /// A logging abstraction for verbose logging
    /// Not responsible for displaying anything.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logs only; never shows anything to the user.
        /// </summary>
        void LogError(string message);

        void LogError(Exception exception, bool isFatal = false);
    }
}
