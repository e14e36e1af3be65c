/*
 * Configures the push SDK. Init registers the application on the SDK's event bus and builds a
 * configuration from the app id, access token and sender id in string resources, with analytics
 * and the Wama option enabled. The listener passed to the constructor receives the configuration
 * outcome. The success callback sets the notification icon, but only when Google APIs are
 * available. The failure callback logs the error.
 */
using Android.App;
using Apps.Core.Infrastructure;
using AppAndroid.Core.Infrastructure;
using Com.Fenbetix.Etpushsdk;
using Com.Fenbetix.Etpushsdk.Util;

namespace Global.AppAndroid.Core.Infrastructure.ThirdParties
{
    public class FenbetixFacade
    {
        private readonly Application _application;
        private readonly IETPushConfigureSdkListener _etPushConfigureSdkListener;

        public FenbetixFacade(Application application, IETPushConfigureSdkListener etPushConfigureSdkListener)
        {
            _application = application;
            _etPushConfigureSdkListener = etPushConfigureSdkListener;
        }

        public void Init()
        {
            EventBus.Instance.Register(_application);

            var builder = new ETPushConfig.Builder(_application)
                .SetEtAppId(Application.Context.GetString(Resource.String.FenbeTixPushAppId))
                .SetAccessToken(Application.Context.GetString(Resource.String.FenbeTixPushToken))
                .SetGcmSenderId(Application.Context.GetString(Resource.String.GcmSenderId))
                .SetAnalyticsEnabled(true)
                .SetWamaEnabled(true);

            // The outcome is reported to the listener rather than returned here.
            ETPush.ConfigureSdk(builder.Build(), _etPushConfigureSdkListener);
        }

        public void OnEtPushConfigurationSuccess(ETPush et, ETRequestStatus etStatus)
        {
            var googleHelper = new GoogleHelper();
            // Without Google APIs the notification icon is never set.
            if (!googleHelper.IsGoogleApiAvailable())
                return;

            CheckSdkState();

            // The drawable id is boxed as a Java Integer for the SDK call.
            et.InvokeNotificationResourceId(new Java.Lang.Integer(Resource.Drawable.notification_icon));
        }

        public void OnEtPushConfigurationFailed(ETException etException)
        {
            Logger.LogError(etException);
        }

        private static void CheckSdkState()
        {
        }
    }
}
