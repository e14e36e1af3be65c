// Stand-in for Xamarin Insights: crash and error reports go to the log (standard error).
using System;
using System.Collections;
using System.Threading.Tasks;

namespace Xamarin
{
    public static class Insights
    {
        public static bool IsInitialized { get; private set; }

        public static event EventHandler<bool> HasPendingCrashReport;

        public static void Initialize(string apiKey, object appContext)
        {
            IsInitialized = true;
        }

        public static Task PurgePendingCrashReports()
        {
            return Task.CompletedTask;
        }

        public static void Report(Exception exception)
        {
            Report(exception, null);
        }

        public static void Report(Exception exception, IDictionary extraData)
        {
            // Reports only go to standard error here, while Insights sends them to its online
            // service.
            Console.Error.WriteLine("[Insights] " + exception);
            if (extraData == null) return;
            foreach (DictionaryEntry entry in extraData) Console.Error.WriteLine("[Insights]   {0} = {1}", entry.Key, entry.Value);
        }
    }
}
