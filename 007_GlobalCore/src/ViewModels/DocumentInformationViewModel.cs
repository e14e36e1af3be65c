/*
 * Dialog whose only command closes the dialog first and then opens the deposit screen, so the
 * deposit view is not shown beneath the dialog.
 */
using System.Windows.Input;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.MvvmCross.ViewModels;

namespace Global.Core.ViewModels
{
    public class DocumentInformationViewModel : DialogViewModelBase
    {
        public ICommand NavigateDepositCommand { get; set; }

        public DocumentInformationViewModel()
        {
            NavigateDepositCommand = new Command(NavigateDeposit);
        }

        private void NavigateDeposit()
        {
            Close(this);
            ShowViewModel<DepositViewModel>();
        }
    }
}
