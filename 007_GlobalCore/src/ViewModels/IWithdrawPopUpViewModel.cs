using Apps.Core.Infrastructure.Mvvm;

namespace Global.Core.ViewModels
{
    /// <summary>
    /// Pop-up shown instead of the withdrawal while the account is not activated.
    /// </summary>
    public interface IWithdrawPopUpViewModel : IMvxDialogViewModel
    {
    }
}
