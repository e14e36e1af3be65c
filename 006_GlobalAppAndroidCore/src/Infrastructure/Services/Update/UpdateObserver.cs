/*
 * Content observer that decides on each notification whether the update popup must be shown. It
 * resolves the update management service on first use and asks it for the stored update result. If
 * the popup is due, it stamps the show time, saves the result and posts the dialog to the main
 * thread. If not, it posts a dismissal of any dialog it showed earlier. Only one dialog instance
 * is tracked, and showing a new one dismisses the previous one. Errors go to the resolved error
 * handler, with the Android log as a fallback.
 */
using Android.App;
using Android.Database;
using Android.OS;
using Android.Util;
using Apps.Core.Infrastructure;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Global.Core.Domains.Update;
using Global.Core.Infrastructure.Services.Update;
using System;

namespace Global.AppAndroid.Core.Infrastructure.Services.Update
{
    public class UpdateObserver : ContentObserver, IUpdateObserver
    {
        /// <summary>
        /// Holds the last dialog shown. It is not cleared on dismiss, so later dismissals target
        /// that same instance.
        /// </summary>
        private UpdateDialogFragment _dialog;
        private IUpdateManagementService _updateManagementService;

        private IUpdateManagementService UpdateManagementService
        {
            // Resolved on first use rather than in the constructor.
            get { return _updateManagementService ?? (_updateManagementService = Mvx.Resolve<IUpdateManagementService>()); }
        }

        /// <summary>
        /// The handler is created on the constructing thread and delivers the change notifications.
        /// </summary>
        public UpdateObserver() : base(new Handler())
        {
        }

        public override void OnChange(bool selfChange)
        {
            try
            {
                var updateResult = UpdateManagementService.GetUpdateResult();
                if (UpdateManagementService.UpdatePopupHasToBeShown(updateResult))
                {
                    // The show time is set before saving, so the saved copy carries it.
                    updateResult.LastShow = DateTime.Now;
                    // A blocking result is saved as null, while a non-blocking one is saved with
                    // its new show time.
                    UpdateManagementService.SaveUpdateResult(updateResult.IsBlocking ? null : updateResult);
                    ShowUpdateResult(updateResult);
                }
                else
                {
                    EnsureUpdateResultIsHidden();
                }
            }
            catch (Exception ex)
            {
                TryToLog(ex);
            }
        }

        private static void TryToLog(Exception ex)
        {
            try
            {
                // With no error handler registered, the exception is dropped. The Android log is
                // used only when resolving or handling throws.
                if (Mvx.TryResolve<IErrorHandler>(out var logger))
                    logger.Handle(ex);
            }
            catch (Exception exception)
            {
                Log.Error("Error: ", ex.ToString());
                Log.Error("Error: ", exception.ToString());
            }
        }

        public ContentObserver AsContentObserver => this;

        private void EnsureUpdateResultIsHidden()
        {
            if (_dialog == null)
                return;

            // Dismiss has to run on the UI thread, so it is posted to a handler on the main
            // looper.
            using (var handler = new Handler(Looper.MainLooper))
            {
                handler.Post(() =>
                {
                    _dialog.Dismiss();
                });
            }
        }

        private void ShowUpdateResult(UpdateResult updateResult)
        {
            // The top activity is captured now, on the notifying thread, and used later inside the
            // posted action.
            var context = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            //Show popup in main thread
            using (var handler = new Handler(Looper.MainLooper))
            {
                handler.Post(() =>
                {
                    ShowUpdatePopup(context, updateResult);
                });
            }
        }

        private void ShowUpdatePopup(Activity context, UpdateResult updateResult)
        {
            // Dismissing the previous dialog keeps at most one popup on screen.
            if (_dialog != null)
                _dialog.Dismiss();

            FragmentTransaction ft = context.FragmentManager.BeginTransaction();
            // IsBlocking becomes ForceUpdate, which hides the closing button. Cancelable = false
            // on the fragment stops the back key from dismissing it.
            _dialog = new UpdateDialogFragment(updateResult.Url, updateResult.IsBlocking, updateResult.Text, updateResult.Buttons.ToArray()) {Cancelable = false};

            // Commits the transaction and shows the dialog under the tag update_dialog.
            _dialog.Show(ft, "update_dialog");
        }
    }
}
