/*
 * Starts AppsFlyer tracking for the application with the key read from string resources. This
 * happens only when the Google helper reports that Google APIs are available; otherwise Init does
 * nothing.
 */
using Android.App;
using AppAndroid.Core.Infrastructure;
using Com.Appsflyer;

namespace Global.AppAndroid.Core.Infrastructure.ThirdParties
{
    public class AppFlyerFacade
    {
        private readonly Application _application;

        public AppFlyerFacade(Application application)
        {
            _application = application;
        }

        public void Init()
        {
            var googleHelper = new GoogleHelper();
            if (!googleHelper.IsGoogleApiAvailable())
                return;

            AppsFlyerLib.Instance.StartTracking(_application, Application.Context.GetString(Resource.String.AppsFlyerKey));
        }
    }
}
