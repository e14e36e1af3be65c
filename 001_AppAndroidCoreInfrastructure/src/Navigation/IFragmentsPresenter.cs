using Cirrious.MvvmCross.ViewModels;

namespace AppAndroid.Core.Infrastructure.Navigation
{
    /// <summary>
    /// Routes each registered view model type to the fragment host that shows it, until the host
    /// unregisters it.
    /// </summary>
    public interface IFragmentsPresenter
    {
        void RegisterViewModelAtHost<TViewModel>(IFragmentHost host) where TViewModel : IMvxViewModel;

        void UnRegisterViewModelAtHost<TViewModel>() where TViewModel : IMvxViewModel;
    }
}
