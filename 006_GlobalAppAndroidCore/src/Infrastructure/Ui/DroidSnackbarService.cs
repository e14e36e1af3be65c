/*
 * DisplayNotification builds a DroidSnackbar on the UI thread, stores it in CurrentSnackbar and
 * calls DisplaySnackbar. The nested class supplies NativeSnackbar's Show, Dismiss, IsShown and
 * PopupTimeout by way of a PopupWindow.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using AppAndroid.Core.Helpers;
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;

namespace Global.AppAndroid.Core.Infrastructure.Ui
{
    /// <summary>
    /// Shows each notification as a bar at the bottom of the top activity: its message (HTML) and, when it
    /// has a button label, a button that runs the callback and closes the bar.
    /// </summary>
    public class DroidSnackbarService : SnackbarServiceBase
    {
        public override void DisplayNotification(string message, SnackbarMessageType type, string button, Action callback, int? popupTimeout = 10000)
        {
            UiHelper.RunOnUiThread(() =>
            {
                var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                // With no top activity, the notification is dropped and nothing is shown.
                if (activity == null)
                    return;

                CurrentSnackbar = new DroidSnackbar(activity, message, button, callback, popupTimeout);
                DisplaySnackbar();
            });
        }

        private class DroidSnackbar : NativeSnackbar
        {
            private readonly PopupWindow _popup;
            private readonly View _anchor;
            private readonly int? _popupTimeout;

            public DroidSnackbar(Activity activity, string message, string button, Action callback, int? popupTimeout)
            {
                // The window's decor view is the anchor, so the bar is placed relative to the
                // whole window.
                _anchor = activity.Window.DecorView;
                _popupTimeout = popupTimeout;

                var bar = new LinearLayout(activity);
                // The message is parsed as HTML, so markup in it is rendered and not shown as
                // text.
                bar.AddView(new TextView(activity) { Id = Resource.Id.snackbar_text, TextFormatted = Android.Text.Html.FromHtml(message) });
                // With a null or empty button label no button is added, and the callback can't be
                // run from the bar.
                if (!string.IsNullOrEmpty(button))
                {
                    var action = new Button(activity) { Id = Resource.Id.snackbar_action, Text = button };
                    // A click runs the callback, if one was given, and only then raises the close
                    // event.
                    action.Click += (s, e) =>
                    {
                        callback?.Invoke();
                        RaiseCloseEvent();
                    };
                    bar.AddView(action);
                }
                // The bar spans the full width and is as tall as its content.
                _popup = new PopupWindow(bar, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            }

            public override void Show()
            {
                // GravityFlags.Bottom with zero offsets pins the bar to the bottom edge; showing
                // is posted to the UI thread.
                UiHelper.RunOnUiThread(() => _popup.ShowAtLocation(_anchor, GravityFlags.Bottom, 0, 0));
            }

            public override void Dismiss()
            {
                UiHelper.RunOnUiThread(_popup.Dismiss);
            }

            public override bool IsShown()
            {
                // Unlike Show and Dismiss, this reads the popup state directly on the calling
                // thread.
                return _popup.IsShowing;
            }

            public override int? PopupTimeout()
            {
                return _popupTimeout;
            }
        }
    }
}
