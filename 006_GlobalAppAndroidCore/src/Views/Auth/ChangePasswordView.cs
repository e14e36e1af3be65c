/*
 * Shows the change-password screen as an MvvmCross fragment that owns a ChangePasswordViewModel
 * and inflates its layout with bindings.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels.Auth;
using AppAndroid.Core.Views;

namespace Global.AppAndroid.Core.Views.Auth
{
    [MvxViewFor(typeof(ChangePasswordViewModel))]
    [MvxOwnedViewModelFragment]
    public class ChangePasswordView :
        BaseFragment<ChangePasswordViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is thrown away; the call runs only for its setup, which happens
            // before the bound layout is inflated below.
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(Resource.Layout.global_change_password_layout, null);

            return view;
        }
    }
}
