/*
 * Recap screen fragment that owns a RecapViewModel and inflates the global_recap layout with
 * bindings.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.ViewModels;
using AppAndroid.Core.Views;
using Global.Core.ViewModels.Auth.Recap;

namespace Global.AppAndroid.Core.Views.Auth.Recap
{
    [MvxViewFor(typeof(RecapViewModel))]
    [MvxOwnedViewModelFragment]
    public class RecapView : BaseFragment<RecapViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call is kept for its setup, and its returned view is replaced by the bound
            // layout.
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(Resource.Layout.global_recap, null);

            return view;
        }
    }
}
