using Android.App;
using Android.Content.PM;

namespace AppAndroid.Core.Helpers
{
    public static class RotationHelper
    {
        /// <summary>
        /// Lets the activity turn with the device, or holds it in portrait. Nothing happens when
        /// there is no activity, as for a fragment that is no longer attached.
        /// </summary>
        public static void SetRotationEnabled(bool enabled, Activity activity)
        {
            if (activity == null)
                return;

            activity.RequestedOrientation = enabled ? ScreenOrientation.Sensor : ScreenOrientation.Portrait;
        }
    }
}
