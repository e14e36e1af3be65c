using System;
using System.Threading.Tasks;
using Android.OS;
using Cirrious.MvvmCross.ViewModels;

namespace AppAndroid.Core.Infrastructure.Navigation
{
    /// <summary>
    /// An activity that shows view models as fragments in its containers. The presenter hands it the
    /// requests and presentation hints for the view models registered at it.
    /// </summary>
    public interface IFragmentHost
    {
        bool Show(MvxViewModelRequest request, Bundle bundle);

        Task<bool> Close(IMvxViewModel viewModel);

        void BackToRoot();

        Task<bool> BackToView(Type viewModel);

        void NavigateAndClearHostHistory(Type viewModel, object parameters);
    }
}
