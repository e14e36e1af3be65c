/*
 * Side-menu fragment that owns an OtherViewModel. It only passes its layout and footer container
 * ids to GlobalNavigationFragment, which supplies all its behaviour.
 */
using Android.OS;
using Android.Views;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Droid.FullFragging;
using Global.AppAndroid.Core.Infrastructure;
using Global.Core.ViewModels.SideMenu.Other;
using Global.AppAndroid.Core.Views.SideMenu.Other;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace Global.AppAndroid.Core.Views.SideMenu.Other
{
    [MvxOwnedViewModelFragment]
    public class OtherView : GlobalNavigationFragment<OtherViewModel>
    {
        public OtherView()
            : base(Resource.Layout.global_sidemenu_other_layout, Resource.Id.global_other_container_footer)
        {
        }
    }
}
