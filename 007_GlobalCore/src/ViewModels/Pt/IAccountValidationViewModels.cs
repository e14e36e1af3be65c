using Apps.Core.Infrastructure.Mvvm;

namespace Global.Core.ViewModels.Pt
{
    /// <summary>
    /// The pop-ups of the Portuguese account validation.
    /// </summary>
    public interface IAccountValidationRejectedViewModel : IMvxDialogViewModel
    {
    }

    public interface IAccountValidationStillProcessingViewModel : IMvxDialogViewModel
    {
    }

    public interface IAccountValidationSuccessViewModel : IMvxDialogViewModel
    {
    }
}
