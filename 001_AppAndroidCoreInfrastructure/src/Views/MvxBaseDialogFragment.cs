using Android.OS;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Cirrious.MvvmCross.ViewModels;

namespace AppAndroid.Core.Views
{
    /// <summary>
    /// Dialog fragment that builds its own view model when created, before its views are inflated.
    /// By default the view model comes from the request in the fragment arguments.
    /// </summary>
    public abstract class MvxBaseDialogFragment<TViewModel> : MvxDialogFragment where TViewModel : class, IMvxViewModel
    {
        /// <summary>
        /// Key of the serialized MvvmCross request in the argument bundle.
        /// </summary>
        private const string ViewModelRequestKey = "__mvxViewModelRequest";

        public new TViewModel ViewModel
        {
            get { return base.ViewModel as TViewModel; }
            set { base.ViewModel = value; }
        }

        /// <summary>
        /// A view model already given to the fragment is kept.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            if (base.ViewModel == null)
                ViewModel = ResolveViewModel();
            base.OnCreate(savedInstanceState);
        }

        protected virtual TViewModel ResolveViewModel()
        {
            return Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(ExtractRequestFromArguments(), null) as TViewModel;
        }

        /// <summary>
        /// Without a request in the arguments, the request is for TViewModel with no parameters.
        /// </summary>
        protected MvxViewModelRequest ExtractRequestFromArguments()
        {
            var serialized = Arguments == null ? null : Arguments.GetString(ViewModelRequestKey);
            if (serialized == null)
                return new MvxViewModelRequest(typeof(TViewModel), null, null, MvxRequestedBy.Unknown);

            return Mvx.Resolve<IMvxNavigationSerializer>().Serializer.DeserializeObject<MvxViewModelRequest>(serialized);
        }
    }
}
