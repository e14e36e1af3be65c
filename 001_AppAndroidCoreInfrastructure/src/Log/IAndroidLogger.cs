using Android.Content.PM;
using Android.Content.Res;

namespace AppAndroid.Core.Log
{
    /// <summary>
    /// The app's log on the device, set up once with the application's package.
    /// </summary>
    public interface IAndroidLogger
    {
        void InitializeLogger(Resources resources, string packageName, PackageManager packageManager);
    }
}
