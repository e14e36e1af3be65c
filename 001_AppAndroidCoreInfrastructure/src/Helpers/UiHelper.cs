using System;
using Android.App;
using Android.OS;

namespace AppAndroid.Core.Helpers
{
    public static class UiHelper
    {
        /// <summary>
        /// Runs the action before returning when called on the UI thread; otherwise it is queued on
        /// the UI thread and runs later.
        /// </summary>
        public static void RunOnUiThread(Action action)
        {
            if (Looper.MyLooper() == Looper.MainLooper)
                action();
            else
                new Handler(Looper.MainLooper).Post(action);
        }

        /// <summary>
        /// Nothing runs when there is no activity, as for a fragment that is no longer attached.
        /// </summary>
        public static void RunOnUiThreadFromActivity(this Activity activity, Action action)
        {
            if (activity == null)
                return;

            activity.RunOnUiThread(action);
        }
    }
}
