using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Apps.Core.Helpers
{
    /// <summary>
    /// Technical switches kept in the settings store, with their defaults.
    /// </summary>
    public static class Settings
    {
        private const string EnableBatchRequestKey = "enableBatchRequest";
        private const string WithoutThirdPartiesKey = "withoutThirdParties";

        private static ISettings AppSettings
        {
            get { return CrossSettings.Current; }
        }

        /// <summary>
        /// Several GETs go out as one multipart batch request when true.
        /// </summary>
        public static bool EnableBatchRequest
        {
            get { return AppSettings.GetValueOrDefault(EnableBatchRequestKey, true); }
        }

        /// <summary>
        /// Push and affiliation SDKs are left out when true.
        /// </summary>
        public static bool WithoutThirdParties
        {
            get { return AppSettings.GetValueOrDefault(WithoutThirdPartiesKey, false); }
        }
    }
}
