using Apps.Core.Log;
using System;

namespace Apps.Core.Infrastructure
{
    /// <summary>
    /// Reports to Xamarin Insights. Nothing happens when XamarinInsightsLogger.Instance is null.
    /// </summary>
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

            if (xinsight != null)
            {
                xinsight.ReportCustomErrorToXamarinInsights(message);
            }
        }

        public static void LogError(Exception exception, bool isFatal = false)
        {
            // Only an exception whose exact type is WebException and whose status passes this
            // check is reported. Every other exception is dropped here.
            if (!LoggerHelper.ShouldNetworkExceptionMustBeLogged(exception))
            {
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
