using Android.Content.PM;
using Android.Content.Res;

namespace AppAndroid.Core.Log
{
    /// <summary>
    /// Writes to the device log under the package name, starting with the installed version.
    /// </summary>
    public class AndroidLogger : IAndroidLogger
    {
        public void InitializeLogger(Resources resources, string packageName, PackageManager packageManager)
        {
            var info = packageManager.GetPackageInfo(packageName, 0);
            Android.Util.Log.Info(packageName, string.Format("{0} {1} ({2})", packageName, info.VersionName, info.VersionCode));
        }
    }
}
