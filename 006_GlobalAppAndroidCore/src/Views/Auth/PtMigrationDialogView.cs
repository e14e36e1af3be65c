/*
 * Shows the PT migration layout, bound to its migration dialog view model, as a full-screen dialog
 * that cannot be cancelled.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Global.Core.ViewModels.Auth.Pt;
using AppAndroid.Core.Views;
using Cirrious.CrossCore.Exceptions;

namespace Global.AppAndroid.Core.Views.Auth
{
    public class PtMigrationDialogView :
        MvxBaseSharedDialogFragment<IPtMigrationDialogViewModel, PtMigrationDialogViewModel>, View.IOnTouchListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.global_migration_pt_login, null);

            // No title bar, full-screen size and a transparent background leave only the inflated
            // layout visible.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            // The dialog cannot be dismissed with the back key or by touching outside it.
            this.Cancelable = false;

            return view;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // False means the event is not consumed and is passed on to the view's usual handling.
            return false;
        }
    }
}
