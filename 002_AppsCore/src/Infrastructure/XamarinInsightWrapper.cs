/*
 * Sends exceptions, optionally with extra data, to Xamarin Insights only once Insights is
 * initialized; before that, reports are silently dropped.
 */
using System;
using System.Collections;
using Xamarin;

namespace Apps.Core.Infrastructure
{
    internal static class XamarinInsightWrapper
    {

        public static void Report(Exception ex)
        {
            if (Insights.IsInitialized)
            {
                Insights.Report(ex);
            }
        }

        public static void Report(Exception exception, IDictionary extraData)
        {
            if (Insights.IsInitialized)
            {
                Insights.Report(exception, extraData);
            }
        }
    }
}
