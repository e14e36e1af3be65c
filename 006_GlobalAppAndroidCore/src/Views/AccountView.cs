/*
 * Account screen fragment for IAccountViewModel, built on GlobalNavigationFragment, which receives
 * the accountfragment layout and the account footer container id from this type's constructor.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Adapters;
using Global.Core.ViewModels;
using Global.Core.ViewModels.SideMenu;

namespace Global.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    public class AccountView : GlobalNavigationFragment<IAccountViewModel>
    {
        #region Constructors

        public AccountView() :
            base(Resource.Layout.accountfragment, Resource.Id.global_account_container_footer)
        {
        }
        #endregion Constructors

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view is built entirely by the base class and returned as is, with no extra
            // wiring here.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            return view;

        }
    }
}
