/*
 * A fragment for AdminViewModel that inflates the admin layout with MvvmCross bindings.
 */
using AppAndroid.Core.Views;
using Android.OS;
using Android.Views;
using Global.Core.ViewModels.SideMenu;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace Global.AppAndroid.Core.Views
{
	[MvxViewFor(typeof(AdminViewModel))]
	[MvxOwnedViewModelFragment]
	public class AdminView : BaseFragment
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// The base call's returned view is discarded, and the layout is inflated without a
			// parent.
			return this.BindingInflate(Resource.Layout.global_admin_layout, null);
		}
	}
}
