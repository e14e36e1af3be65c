/*
 * Shows the account-rejected layout, bound to its rejected view model, as a full-screen dialog
 * that cannot be cancelled. Its close image gets this fragment as touch listener.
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
    public class PtAccountRejectedView :
        global::AppAndroid.Core.Views.MvxBaseSharedDialogFragment<IAccountValidationRejectedViewModel, AccountValidationRejectedViewModel>, View.IOnTouchListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.global_login_account_rejected, null);

            // No title bar, full-screen size and a transparent background leave only the inflated
            // layout visible.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            // The dialog cannot be dismissed with the back key or by touching outside it.
            this.Cancelable = false;

            // The close image is made clickable and gets this fragment as touch listener. Because
            // OnTouch never consumes the event, the image's own click handling still runs.
            ImageView button = view.FindViewById<ImageView>(Resource.Id.global_account_rejected_close_image);
            button.Clickable = true;
            button.SetOnTouchListener(this);
            
            return view;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // False means the event is not consumed and is passed on to the view's usual handling.
            return false;
        }
    }
}
