/*
 * Lets an exception log itself through Logger.LogError, marked fatal only when asked.
 */
using System;

namespace Apps.Core.Infrastructure
{
    public static class LoggerExtensions
    {
        public static void LogError(this Exception exception, bool isFatal = false)
        {
            Logger.LogError(exception, isFatal);
        }
    }
}
