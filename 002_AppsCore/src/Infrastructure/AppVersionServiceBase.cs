/*
 * Tracks the app's version across launches. Initialize reads the current version and commercial
 * label from the platform subclass, and the saved version from app settings, so it must run before
 * any property is read. The two flags compare these values. SaveCurrentVersion stores the current
 * number, which the next launch then reads as the saved version.
 */
using Apps.Core.Infrastructure.Settings;
using Apps.Core.Log;

namespace Apps.Core.Infrastructure
{
    public abstract class AppVersionServiceBase : IAppVersionService
    {
        protected const string PrefsName = "EvsavelConfigFile";
        protected const string PrefVersionCodeKey = "version_code";

        protected abstract string GetCommercialVersionInner();
        protected abstract int GetCurrentVersionInner();
        protected readonly IAppSettings AppSettings;
        protected readonly ILogger Logger;

        protected AppVersionServiceBase(ILogger logger, IAppSettings appSettings)
        {
            Logger = logger;
            AppSettings = appSettings;
        }

        public void Initialize()
        {
            CurrentVersion = GetCurrentVersionInner();
            PreviousVersion = GetSavedVersion();
            CommercialVersion = GetCommercialVersionInner();
        }

        public int CurrentVersion { get; private set; }
        private int PreviousVersion { get; set; }
        public string CommercialVersion { get; private set; }

        /// <summary>
        /// A saved value of zero or below means no version was stored yet. With current 42 and
        /// saved 0, both this flag and IsFirstLaunchAfterUpdate are true.
        /// </summary>
        public bool IsFirstInstall => PreviousVersion <= 0;
        public bool IsFirstLaunchAfterUpdate => CurrentVersion != PreviousVersion;

        public void SaveCurrentVersion()
        {
            AppSettings.ChangeSetNumber = CurrentVersion;
        }
        private int GetSavedVersion()
        {
            return AppSettings.ChangeSetNumber;
        }
    }
}
