/*
 * Base for regulation screens that pick a country and submit, holding the token passed to Init.
 * StartAsync checks that token; if it is missing, it shows a translated error and returns to the
 * login view model. Changing SelectedCountry tells subclasses through OnCountrySelectionChanged
 * and refreshes the submit command's enabled state. UserToken extracts the leading run of word
 * characters and dots from the token.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Ui;
using Global.Core.Domains.Legal;
using Global.Core.Domains.Payment;
using Cirrious.CrossCore;
using Global.Core.Infrastructure;
using Global.Core.ViewModels.Auth;
using Global.Core.Domains.Translations;

namespace Global.Core.ViewModels.LegalAuthentication
{
    /// <summary>
    /// Carries the selected country's code, or null when the selection is cleared.
    /// </summary>
    public class CountrySelectionChangedEventArgs : EventArgs
    {
        public string CountryCode { get; private set; }

        public CountrySelectionChangedEventArgs(string countryCode)
        {
            CountryCode = countryCode;
        }
    }

    public abstract class RegulationBaseViewModel : NavigationViewModel, IRegulationViewModel
    {
        private CountryRegulation _selectedCountry;
        private ICollection<CountryRegulation> _countries;
        private string _token;
        /// <summary>
        /// Subclasses must assign this before SelectedCountry first changes, since the setter calls
        /// RaiseCanExecuteChanged on it.
        /// </summary>
        protected AsyncCommand _regulationSubmitCommand;
        protected readonly IPtPaymentService PtPaymentService;
        protected readonly ILegalService LegalService;
        private readonly IMessageBoxService _messageBoxService;
        protected readonly ITranslationService _translationService;

        protected RegulationBaseViewModel(IPtPaymentService ptPaymentService,
                                          ILegalService legalService,
                                          IMessageBoxService messageBoxService,
                                          ITranslationService translationService)
        {
            PtPaymentService = ptPaymentService;
            LegalService = legalService;
            _messageBoxService = messageBoxService;
            _translationService = translationService;
        }

        public void Init(string token)
        {
            _token = token;
        }

        protected override async Task StartAsync()
        {
            // Both null and empty tokens count as missing; the error box is awaited before
            // navigating back to login.
            if (string.IsNullOrEmpty(_token))
            {
                var title = _translationService.Get("global", "GenericErrorMessageTitle");
                var content = _translationService.Get("global", "LoginGenericError");
                await _messageBoxService.ShowAsync(title, content, "OK");
                this.GoBackTo<ILoginViewModel>();
            }
        }

        /// <summary>
        /// Matches one or more word characters or dots; UserToken uses only the first match.
        /// </summary>
        private static Regex TokenRegex = new Regex(@"[\w.]+", RegexOptions.IgnoreCase);

        public ICommand RegulationSubmitCommand
        {
            get { return _regulationSubmitCommand; }
            // Any ICommand that is not an AsyncCommand is stored as null.
            set { SetProperty(ref _regulationSubmitCommand, value as AsyncCommand); }
        }

        public CountryRegulation SelectedCountry
        {
            get { return _selectedCountry; }
            set
            {
                // Runs only when SetProperty reports an actual change, so re-assigning the same
                // country does nothing.
                if (SetProperty(ref _selectedCountry, value))
                {
                    OnCountrySelectionChanged(new CountrySelectionChangedEventArgs(_selectedCountry != null ? _selectedCountry.CountryCode : null));
                    _regulationSubmitCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public ICollection<CountryRegulation> Countries
        {
            get { return _countries; }
            set { SetProperty(ref _countries, value); }
        }

        public string UserToken
        {
            get
            {
                // _token must be non-null, as Regex.Match rejects null input. For example,
                // "abc.def-123" yields "abc.def", because '-' stops the match.
                var match = TokenRegex.Match(_token);
                return match.Success ? match.Value : null;
            }
        }

        /// <summary>
        /// No-op hook that subclasses override to react to a country change.
        /// </summary>
        protected virtual void OnCountrySelectionChanged(CountrySelectionChangedEventArgs e)
        {
        }
    }
}
