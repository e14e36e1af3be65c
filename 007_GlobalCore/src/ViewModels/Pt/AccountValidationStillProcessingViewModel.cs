/*
 * Dialog view model for an account validation still in progress; it adds no members beyond its
 * base class and interface.
 */
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Infrastructure.Ui;
using Cirrious.CrossCore;

namespace Global.Core.ViewModels.Pt
{
    public class AccountValidationStillProcessingViewModel : DialogViewModelBase,IAccountValidationStillProcessingViewModel
    {
    }
}
