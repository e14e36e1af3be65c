using Android.App;
using Android.Content.PM;

namespace AppAndroid.Core.Helpers
{
    public static class RotationHelper
    {
        /// <summary>
        /// Lets the screen follow the device's orientation, or holds it in portrait as the app's
        /// screens are laid out. Nothing happens without an activity.
        /// </summary>
        public static void SetRotationEnabled(bool enabled, Activity activity)
        {
            if (activity == null)
                return;

            activity.RequestedOrientation = enabled ? ScreenOrientation.Sensor : ScreenOrientation.Portrait;
        }
    }
}
