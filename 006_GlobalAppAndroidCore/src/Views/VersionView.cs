/*
 * Version screen for VersionViewModel that inflates global_version_layout through the MvvmCross
 * binding inflater on top of the non-generic BaseFragment, discarding the view returned by the
 * base call.
 */
using Android.OS;
using Android.Views;
using AppAndroid.Core.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels.SideMenu;

namespace Global.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(VersionViewModel))]
    public class VersionView : BaseFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.global_version_layout, null);
            return view;
        }
    }
}
