/*
 * Shows a full-screen, transparent, non-cancelable dialog that starts on the pending frame and
 * switches to the completed frame when the view model's LoadCompleteReverseCommand reports it ran.
 * The handler is attached in OnCreateView after _view is set and is removed in OnDestroyView, so
 * ShowCompleted always has a view to work on.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using AppAndroid.Core.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// Full-screen dialog shown while documents are sent: the pending frame until the view model
    /// reports the upload complete (LoadCompleteReverseCommand), then the completed frame. Only its
    /// buttons close it.
    /// </summary>
    public class DocumentsSendingView : MvxBaseDialogFragment<DocumentsSendingViewModel>
    {
        private View _view;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _view = this.BindingInflate(Resource.Layout.global_documents_sending_layout, null);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            // The back key and taps outside cannot dismiss the dialog.
            Cancelable = false;

            ShowCompleted(false);
            ViewModel.LoadCompleteReverseCommand.CommandExecuted += OnLoadComplete;

            return _view;
        }

        public override void OnDestroyView()
        {
            ViewModel.LoadCompleteReverseCommand.CommandExecuted -= OnLoadComplete;
            base.OnDestroyView();
        }

        private void OnLoadComplete(object sender, EventArgs e)
        {
            // Views may only be changed on the UI thread, so the switch is posted there whatever
            // thread raises the command event.
            Activity.RunOnUiThread(() => ShowCompleted(true));
        }

        private void ShowCompleted(bool completed)
        {
            // The two frames are always opposite: true hides pending and shows completed, false
            // does the reverse.
            _view.FindViewById(Resource.Id.global_documents_sending_pending_frame).Visibility = completed ? ViewStates.Gone : ViewStates.Visible;
            _view.FindViewById(Resource.Id.global_documents_sending_completed_frame).Visibility = completed ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
