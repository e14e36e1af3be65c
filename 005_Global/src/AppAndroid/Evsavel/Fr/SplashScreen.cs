using Android.App;
using Android.Content.PM;
using Sport.AppAndroid.Core;
using Resource = Sport.AppAndroid.Evsavel.Fr.Resource;

namespace Global.AppAndroid.Evsavel.Fr
{
    /// <summary>
    /// The launcher: shows the splash while the app sets itself up, then opens the main screen.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashScreen : SportSplashScreenActivity
    {
        public SplashScreen() : base(Resource.Layout.SplashScreen)
        {
        }
    }
}
