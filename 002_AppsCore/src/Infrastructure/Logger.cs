/*
 * Sends errors and exceptions to the XamarinInsightsLogger singleton and skips filtered
 * WebExceptions. Both interface members forward to the static methods, so the static and interface
 * forms behave the same way.
 */
using Apps.Core.Log;
using System;
using System.Net;

namespace Apps.Core.Infrastructure
{
    public class Logger : ILogger
    {
        void ILogger.LogError(Exception exception, bool isFatal)
        {
            LogError(exception, isFatal);
        }

        void ILogger.LogError(string message)
        {
            LogError(message);
        }

        public static void LogError(string message)
        {
            XamarinInsightsLogger xinsight = XamarinInsightsLogger.Instance;

            // When no insights instance exists, the report is dropped without notice.
            if (xinsight != null)
            {
                xinsight.ReportCustomErrorToXamarinInsights(message);
            }
        }

        public static void LogError(Exception exception, bool isFatal = false)
        {
            // Network failures are reported only for the statuses that the check keeps.
            if (exception is WebException && !LoggerHelper.ShouldNetworkExceptionMustBeLogged(exception))
            {
                // A subclass of WebException also returns here, because the check accepts only the
                // exact WebException type.
                return;
            }
            XamarinInsightsLogger xinsight = XamarinInsightsLogger.Instance;

            if (xinsight != null)
            {
                xinsight.ReportExceptionToXamarinInsights(exception, isFatal);
            }
        }
    }
}
