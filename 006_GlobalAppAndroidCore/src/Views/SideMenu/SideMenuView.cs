using Android.OS;
using Android.Runtime;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Droid.FullFragging;
using Global.Core.ViewModels.SideMenu;
using AppAndroid.Core.Infrastructure;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using AppAndroid.Core.Adapters;
using AppAndroid.Core.Views;

namespace Global.AppAndroid.Core.Views.SideMenu
{
    /// <summary>
    /// The fragment owns its view model. Its list shows the menu items through the side-menu
    /// adapter, which takes each item's row layout from the registered template providers.
    /// </summary>
    [MvxOwnedViewModelFragment]
    public class SideMenuView
        : BaseFragment<SideMenuViewModel>
    {
        private MvxListView _listView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The layout binds the items and their click command; the adapter keeps them.
            var view = this.BindingInflate(Resource.Layout.global_sidemenu_layout, null);
            _listView = view.FindViewById<MvxListView>(Resource.Id.sidemenulist);
            _listView.Adapter = new SideMenuAdapter(Activity, (IMvxAndroidBindingContext)BindingContext);
            return view;
        }
    }
}
