/*
 * Base view model for dialogs, exposing a CloseCommand that closes this view model through the
 * inherited Close method.
 */
using Apps.Core.Infrastructure.Commands;
using Cirrious.MvvmCross.ViewModels;

namespace Apps.Core.Infrastructure.Mvvm
{
    public abstract class DialogViewModelBase : ViewModelBase, IMvxDialogViewModel
    {
        protected DialogViewModelBase()
        {
            CloseCommand = new Command(() => Close(this)); 
        }

        public IMvxCommand CloseCommand { get; protected set; }
    }
}
