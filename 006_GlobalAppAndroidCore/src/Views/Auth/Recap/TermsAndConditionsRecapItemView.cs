/*
 * Fragment view for TermsAndConditionsRecapItemViewModel that inflates the
 * global_recap_termsandconditions layout with bindings, the layout RecapListAdapter also uses for
 * this item type.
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
    [MvxViewFor(typeof(TermsAndConditionsRecapItemViewModel))]
    [MvxOwnedViewModelFragment]
    public class TermsAndConditionsRecapItemView : AbstractRecapView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Only the base setup is kept; the view it returns is replaced by the bound layout
            // below.
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(Resource.Layout.global_recap_termsandconditions, null);

            return view;
        }
    }
}
