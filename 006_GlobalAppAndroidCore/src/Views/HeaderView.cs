/*
 * Header fragment tied to HeaderViewModel that derives from the non-generic BaseFragment, adds a
 * typed ViewModel accessor and inflates global_header_layout with MvvmCross bindings.
 */
using Android.App;
using Android.OS;
using Android.Views;
using AppAndroid.Core.Infrastructure;
using AppAndroid.Core.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(HeaderViewModel))]
    public class HeaderView : BaseFragment
    {
        #region Properties

        /// <summary>
        /// Hides the base ViewModel behind a typed property whose getter casts, so reading it
        /// throws InvalidCastException when the view model is of any other type.
        /// </summary>
        public new HeaderViewModel ViewModel
        {
            get { return (HeaderViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

        #endregion Properties

        #region Methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The layout is inflated with no parent, so it is not attached here, and the base
            // call's returned view is dropped.
            return this.BindingInflate(Resource.Layout.global_header_layout, null);
        }

        #endregion Methods
    }
}
