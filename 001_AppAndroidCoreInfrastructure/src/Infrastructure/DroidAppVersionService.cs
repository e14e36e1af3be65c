/*
 * Supplies the base class's version lookups from the package manager's record of the installed
 * package.
 */
using Android.App;
using Android.Content.PM;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Settings;
using Apps.Core.Log;

namespace AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// The installed version, as the manifest gives it: versionCode and versionName.
    /// </summary>
    public class DroidAppVersionService : AppVersionServiceBase
    {
        public DroidAppVersionService(ILogger logger, IAppSettings appSettings) : base(logger, appSettings)
        {
        }

        protected override string GetCommercialVersionInner()
        {
            // VersionName is the human-readable string shown to users.
            return GetPackageInfo().VersionName;
        }

        protected override int GetCurrentVersionInner()
        {
            return GetPackageInfo().VersionCode;
        }

        private static PackageInfo GetPackageInfo()
        {
            var context = Application.Context;
            // Flags 0 asks for no extra sections such as activities or signatures. Each call
            // queries the package manager again instead of caching the result.
            return context.PackageManager.GetPackageInfo(context.PackageName, 0);
        }
    }
}
