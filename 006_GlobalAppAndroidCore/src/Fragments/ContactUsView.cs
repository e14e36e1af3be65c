/*
 * Contact-us fragment. The constructor resolves its view model from the container. OnCreateView
 * starts the view model and then inflates the bound layout. Start therefore runs again each time
 * the fragment's view is recreated.
 */
using Android.OS;
using Android.Views;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;
using Cirrious.MvvmCross.Droid.FullFragging;

namespace Global.AppAndroid.Core.Fragments
{
    [MvxViewFor(typeof(IContactUsViewModel))]
    [MvxOwnedViewModelFragment]
    public class ContactUsView : MvxFragment<IContactUsViewModel>
    {
        public ContactUsView()
        {
            ViewModel = Mvx.Resolve<IContactUsViewModel>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            ViewModel.Start();
            // The layout is inflated with a null parent, so the view is not attached here and the
            // fragment host attaches it.
            return this.BindingInflate(Resource.Layout.global_contactus_fragment, null);
        }
    }
}
