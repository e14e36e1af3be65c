/*
 * Dialog for a successful account validation with two exits. The close command closes it and
 * returns to the navigation root. The deposit command closes it and opens DepositViewModel.
 */
using Global.Core.ViewModels.SideMenu.Other;
using Cirrious.CrossCore;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;

namespace Global.Core.ViewModels.Pt
{
    public class AccountValidationSuccessViewModel : DialogViewModelBase,IAccountValidationSuccessViewModel
    {
        public Command DepositCommand { get; set; }

        public AccountValidationSuccessViewModel()
        {
            this.CloseCommand = new Command(HandleOkClick);
            this.DepositCommand = new Command(GotoDeposit);
        }
        public bool IsClosed = false;
        private void HandleOkClick()
        {
            // Guards against a repeated OK click closing and navigating twice. GotoDeposit sets
            // the flag too, so OK does nothing after a deposit navigation.
            if (IsClosed)
            {
                return;
            }
            IsClosed = true;
            Close(this);
            GoBackToRoot();
        }
        private void GotoDeposit()
        {
            IsClosed = true;
            Close(this);
            this.ShowViewModel<DepositViewModel>();
        }      
    }
}
