/*
 * Shows the account-validation-pending layout, bound to its still-processing view model, as a
 * full-screen dialog that cannot be cancelled.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Global.Core.ViewModels.Pt;

namespace Global.AppAndroid.Core.Views.Auth
{
    public class PtAccountPendingView :
        global::AppAndroid.Core.Views.MvxBaseSharedDialogFragment<IAccountValidationStillProcessingViewModel, AccountValidationStillProcessingViewModel>, View.IOnTouchListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.global_login_account_pending, null);

            // The window has no title bar, fills the screen and has a transparent background, so
            // only the inflated layout is visible.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            // With Cancelable false, the back key and touches outside the content do not dismiss
            // the dialog.
            this.Cancelable = false;

            return view;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Returning false leaves the touch unconsumed, so normal handling such as click
            // listeners still runs.
            return false;
        }
    }

}
