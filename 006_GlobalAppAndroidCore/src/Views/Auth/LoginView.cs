/*
 * Login screen fragment whose layout and footer container ids go to GlobalNavigationFragment. Once
 * its activity exists, it puts a new ContactUsView into the login screen's contact-us container. A
 * private click handler sets the view model's ForceShowCongratsPopup flag to true on every second
 * click.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Fragments;
using Global.Core.ViewModels.Auth;

namespace Global.AppAndroid.Core.Views.Auth
{
    [MvxViewFor(typeof(ILoginViewModel))]
    [MvxOwnedViewModelFragment]
    public class LoginView : GlobalNavigationFragment<ILoginViewModel>
    {
        private int clickCounter = 0;

        public LoginView()
            : base(Resource.Layout.global_login_fragment, Resource.Id.global_login_container_footer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            return view;
        }

        private void RememberMeLabel_OnClick(object sender, EventArgs eventArgs)
        {
            // Clicks 1 and 3 give false and clicks 2 and 4 give true, so each pair of clicks turns
            // the flag on.
            clickCounter += 1;
            bool shouldShow = clickCounter % 2 == 0;
            ViewModel.ForceShowCongratsPopup = shouldShow;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            var transaction = this.FragmentManager.BeginTransaction();
            var fragment = new ContactUsView();
            // The new fragment's bindings are pointed at its own ViewModel property before it is
            // added.
            fragment.DataContext = fragment.ViewModel;
            transaction.Replace(Resource.Id.global_contactus_fragment_login, fragment);
            // CommitAllowingStateLoss lets the transaction go through even after the activity has
            // saved its state; the change may then be missing if the activity is restored.
            transaction.CommitAllowingStateLoss();
        }
    }
}
