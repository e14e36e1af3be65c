using Android.OS;
using Android.Runtime;
using Android.Views;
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
    /// The fragment owns its view model. The list field is declared here but is never assigned or
    /// read.
    /// </summary>
    [MvxOwnedViewModelFragment]
    public class SideMenuView
        : BaseFragment<SideMenuViewModel>
    {
        private MvxListView _listView;
    }
}
