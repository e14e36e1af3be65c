/*
 * Dialog shown when account validation is rejected. The constructor reads the translated button
 * and body texts and removes patterns from the body with the IMessageBoxButtonExtractor resolved
 * from the container. It then wires the contact command, which opens ContactViewModel with the
 * validation-dialog flag set and closes this dialog.
 */
using System.Windows.Input;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore;
using Global.Core.Domains.Translations;
using Global.Core.Infrastructure.Ui;
using Global.Core.ViewModels.SideMenu.Other;

namespace Global.Core.ViewModels.Pt
{
    public class AccountValidationRejectedViewModel : DialogViewModelBase, IAccountValidationRejectedViewModel
    {
        public string MessageContactUsButton { get; private set; }
        public string MessageAccountValidationFailureContent { get; private set; }

        public ICommand ContactUsCommand { get; set; }

        public AccountValidationRejectedViewModel(ITranslationService translationService)
        {
            MessageContactUsButton = translationService.Get("global", "contactUsWidgetTitle");
            string content = translationService.Get("global", "AccountValidationFailureContent_Native");
            // Resolved from the Mvx container at construction, so the extractor must be registered
            // before this view model is created.
            content = Mvx.Resolve<IMessageBoxButtonExtractor>().SuppressPatterns(content);
            MessageAccountValidationFailureContent = content;
            ContactUsCommand = new Command(NavigateToContactUs);
        }

        private void NavigateToContactUs()
        {
            ShowViewModel<ContactViewModel>(new {showAccountValidationDialog = true});
            // The contact screen is requested first, then this dialog is closed.
            Close(this);
        }
    }
}
