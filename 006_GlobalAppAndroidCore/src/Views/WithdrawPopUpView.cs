/*
 * Full-screen, non-cancelable withdraw check dialog built on MvxBaseSharedDialogFragment with
 * IWithdrawPopUpViewModel and WithdrawPopUpViewModel, inflated from global_withdraw_check_layout
 * with a transparent window and no title.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Global.Core.ViewModels;
using Apps.Core.Infrastructure.Mvvm;
using AppAndroid.Core.Views;

namespace Global.AppAndroid.Core.Views
{
    public class WithdrawPopUpView : MvxBaseSharedDialogFragment<IWithdrawPopUpViewModel, WithdrawPopUpViewModel>, View.IOnTouchListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.global_withdraw_check_layout, null);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));


            // Back presses and touches outside the dialog no longer dismiss it.
            Cancelable = false;

            return view;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            ViewModel.CloseCommand.Execute(null);
            // The close command runs first, and returning false leaves the touch unconsumed so
            // other handlers still receive it.
            return false;
        }
}
}
