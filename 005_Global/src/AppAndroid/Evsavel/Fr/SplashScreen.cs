using Android.App;
using Android.Content;
using Android.Content.PM;
using Sport.AppAndroid.Core;
using Resource = Sport.AppAndroid.Evsavel.Fr.Resource;

namespace Global.AppAndroid.Evsavel.Fr
{
    /// <summary>
    /// The launcher: shows the splash while the app sets itself up, then opens the main screen. It also takes the
    /// app's links (evsavelsport://PAGE/ID), which the splash saves for the deep-linking service.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "evsavelsport")]
    public class SplashScreen : SportSplashScreenActivity
    {
        public SplashScreen() : base(Resource.Layout.SplashScreen)
        {
        }
    }
}
