/*
 * Screen shown while access is restricted, with back hidden, offering a recheck. Recheck forces
 * the legal service to refresh and returns navigation to the universe root if access is no longer
 * denied. StartAsync resets both contact block flags to false on every start.
 */
using System;
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Navigation;
using Global.Core.Domains.Legal;

namespace Global.Core.ViewModels
{
    public class RestrictedViewModel : NavigationViewModel
    {
        private readonly ILegalService _legalService;

        private bool _isEmailBlockVisible;
        private bool _isPhoneBlockVisible;

        public RestrictedViewModel(ILegalService legalService)
        {
            this._legalService = legalService;
            // Back is turned off here.
            ShellCustomization = new ShellCustomization(hideBack: true);
            RecheckCommand = new AsyncCommand(this.Recheck);
        }

        protected override Task StartAsync()
        {
            // The fields are written directly, so this reset raises no property-changed
            // notifications.
            _isEmailBlockVisible = false;
            _isPhoneBlockVisible = false;

            return base.StartAsync();
        }

        public bool IsEmailBlockVisible
        {
            get { return _isEmailBlockVisible; }
            set { SetProperty(ref _isEmailBlockVisible, value); }
        }

        public bool IsPhoneBlockVisible
        {
            get { return _isPhoneBlockVisible; }
            set { SetProperty(ref _isPhoneBlockVisible, value); }
        }

        public System.Windows.Input.ICommand RecheckCommand { get; set; }
        private async Task Recheck()
        {
            // Called before the check, so the result read is not one kept from an earlier check.
            this._legalService.ForceRefreshOnNextCheck();
            bool accessdenied = await this._legalService.IsAccessDeniedAsync();

            if (!accessdenied)
            {
                // While access is still denied nothing happens, and the user stays here to retry.
                ChangePresentation(new BackToUniverseRootPresentationHint());
            }
        }
    }
}
