/*
 * Fragment view for ComLimitRecapItemViewModel that inflates the global_recap_comlimits layout
 * with bindings. RecapListAdapter uses the same layout for this item type.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels.Auth.Recap;

namespace Global.AppAndroid.Core.Views.Auth.Recap
{
    [MvxViewFor(typeof(ComLimitRecapItemViewModel))]    
    [MvxOwnedViewModelFragment]
    public class ComLimitRecapItemView : AbstractRecapView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Only the base setup is kept; the view it returns is replaced by the bound layout
            // below.
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(Resource.Layout.global_recap_comlimits, null);

            return view;
        }
    }
}
