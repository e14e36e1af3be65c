/*
 * Login view-model contract that adds a settable submit command and a flag to force the
 * congratulations popup to the MvvmCross and navigation view-model interfaces.
 */
using Apps.Core.Infrastructure.Navigation;
using Cirrious.MvvmCross.ViewModels;
using System.Windows.Input;
using Apps.Core.Infrastructure.Mvvm;

namespace Global.Core.ViewModels.Auth
{
    public interface ILoginViewModel : IMvxViewModel, IMultiBrandedViewModel, INavigationViewModel
    {
        ICommand LoginSubmitCommand { get; set; }

        bool ForceShowCongratsPopup { get; set; }
    }
}
