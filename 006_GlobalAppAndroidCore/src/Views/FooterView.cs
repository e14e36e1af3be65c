/*
 * Footer fragment for IFooterViewModel that inflates global_footer_layout through the MvvmCross
 * binding inflater, so the layout's bindings resolve against this fragment's view model.
 */
using AppAndroid.Core.Infrastructure;
using AppAndroid.Core.Views;
using Android.OS;
using Android.Runtime;
using Android.Views;

using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(IFooterViewModel))]
    public class FooterView : BaseFragment<IFooterViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded, and the bound footer layout below is returned instead.
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.global_footer_layout, null);

            return view;
        }
    }
}
