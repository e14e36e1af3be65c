/*
 * Shows a centred progress wheel in a popup over the current top activity and removes it on Hide,
 * with both steps posted to the UI thread so that the shared popup field is read and written on
 * one thread.
 */
using Android.Views;
using Android.Widget;
using AppAndroid.Core.Helpers;
using Apps.Core.Infrastructure.Ui;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;

namespace AppAndroid.Core.Infrastructure.Ui
{
    /// <summary>
    /// The loading bar: a progress wheel over the top activity, from Show to Hide.
    /// </summary>
    public class DroidLoadingBarAdapter : ILoadingBarAdapter
    {
        /// <summary>
        /// Null while nothing is shown, so a second Show before Hide keeps the first popup instead
        /// of stacking another.
        /// </summary>
        private PopupWindow _popup;

        public void Show()
        {
            UiHelper.RunOnUiThread(() =>
            {
                var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                // With no activity on top there is nothing to attach the popup to, so the call
                // does nothing.
                if (_popup != null || activity == null)
                    return;

                _popup = new PopupWindow(new ProgressBar(activity), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                _popup.ShowAtLocation(activity.Window.DecorView, GravityFlags.Center, 0, 0);
            });
        }

        public void Hide()
        {
            UiHelper.RunOnUiThread(() =>
            {
                _popup?.Dismiss();
                _popup = null;
            });
        }
    }
}
