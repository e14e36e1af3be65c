/*
 * Dialog view model combining an MvvmCross view model, cleanup support and a close command.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Apps.Core.Infrastructure.Mvvm
{
    public interface IMvxDialogViewModel : IMvxViewModel, ICleanableViewModel
    {
        IMvxCommand CloseCommand { get; }
    }
}
