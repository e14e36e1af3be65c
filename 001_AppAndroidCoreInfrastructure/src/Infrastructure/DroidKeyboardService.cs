/*
 * Hiding runs on the UI thread, where the top activity is resolved. The focused view's window
 * token then tells the input method manager which window's keyboard to close.
 */
using Android.Content;
using Android.Views.InputMethods;
using AppAndroid.Core.Helpers;
using Apps.Core.Infrastructure.Ui;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;

namespace AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// Hides the soft keyboard from the field that has the focus in the top activity.
    /// </summary>
    public class DroidKeyboardService : IKeyboardService
    {
        public void Hide()
        {
            UiHelper.RunOnUiThread(() =>
            {
                var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                // With no top activity or no focused view, there is no window to take the keyboard
                // from, so nothing happens.
                var focused = activity?.CurrentFocus;
                if (focused == null)
                    return;

                var inputManager = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(focused.WindowToken, HideSoftInputFlags.None);
            });
        }
    }
}
