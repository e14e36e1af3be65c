/*
 * Drives a bank-account form in which the user enters a bank name, an IBAN and a BIC, then submits
 * them to the legal service. StartAsync loads the allowed IBAN countries and selects the one with
 * code "PT", which IBAN formatting and validation read later. Blur and change commands set the
 * HasFinishedEditing flags for the bank and BIC fields, whose setters validate and then show or
 * hide localized errors. The IBAN is revalidated on every change, and the full-length case is
 * checked by the payment service. The Has*Error flags and IsValidating feed CanSave, so each
 * validator re-raises the submit command's CanExecuteChanged, and a successful submit either logs
 * in and confirms or navigates to the congratulation screen.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Navigation;
using Apps.Core.Infrastructure.Ui;
using Cirrious.CrossCore.Core;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.Pt;
using Global.Core.Domains.Legal;
using Global.Core.Domains.Payment;
using Global.Core.Domains.Translations;
using Apps.Core.Infrastructure.Commands;


namespace Global.Core.ViewModels.LegalAuthentication.Pt
{
    public class PtRegulationViewModel : RegulationBaseViewModel
    {
        /// <summary>
        /// Used only after a successful submit, to run the SSO login for the returned user.
        /// </summary>
        protected readonly IPtAuthService _authService;

        /// <summary>
        /// Accepts ASCII letters, the listed accented letters, spaces and hyphens, so "Banco Sao
        /// Jose" matches while "Bank 1" fails on the digit. The pattern uses `*`, so it also
        /// matches an empty string, and ValidateBank rejects empty input before this regex runs.
        /// </summary>
        private static Regex BankRegex = new Regex(@"^[a-zA-Z \-ÀÁÂÃÄÅàáâãäåÒÓÔÕÖØòóôõöøÈÉÊËéèêëÇçÌÍÎÏìíîïÙÚÛÜùúûüÿÑñ]*$", RegexOptions.Compiled);
        private string _bankName;
        private string _bankNameError;
        private string _iban;
        private string _ibanError;
        private string _bic;
        private string _bicError;
        private bool _hasIbanError;
        private bool _hasBicError;
        private bool _hasBankError;
        private bool _hasServerError;
        private bool _blockCommands;
        private bool _displayIbanMask;
        /// <summary>
        /// Both flags stay true until their field is first left. Until then, the change commands do
        /// not mark the field finished, so no error appears while the user is still typing for the
        /// first time.
        /// </summary>
        private bool bankFirstFocus;
        private bool bicFirstFocus;
        private readonly IAffiliationService _affiliationService;
        public PtRegulationViewModel(IPtPaymentService ptPaymentService,
                                     ILegalService legalService,
                                     IPtAuthService authService,
                                     IAffiliationService affiliationService,
                                     IMessageBoxService messageBoxService,
                                     ITranslationService translationService) : base(ptPaymentService, legalService, messageBoxService, translationService)
        {
            // Starts as an empty string because the Iban setter calls _iban.Equals and
            // IbanFullyField calls _iban.Replace, and both would throw on null.
            _iban = string.Empty;
            _ibanError = string.Empty;

            bankFirstFocus = true;
            bicFirstFocus = true;
            _authService = authService;

            ShellCustomization = new ShellCustomization(hasDeferredConfiguration: () => true);

            // The submit command runs SubmitRegulation and asks CanSave whether it is enabled. The
            // validators and setters below re-raise CanExecuteChanged so this answer stays
            // current.
            RegulationSubmitCommand = new AsyncCommand(SubmitRegulation, CanSave, true);
            _affiliationService = affiliationService;

            // Leaving the BIC marks it finished only when it is non-empty, so leaving an empty BIC
            // never shows an error. The first blur still clears bicFirstFocus, so later edits are
            // validated live. The int tag is not read.
            OnBicBlur = new Command<int>((int tag) =>
            {
                if (!string.IsNullOrEmpty(Bic))
                {
                    HasFinishedEditingBic = true;
                }
                bicFirstFocus = false;
            });

            // After the first blur, every non-empty edit revalidates the BIC. Clearing the field
            // skips this, so whatever error display was last set stays visible.
            OnBicChanged = new Command<int>((int tag) =>
            {
                if (!bicFirstFocus)
                {
                    if (!string.IsNullOrEmpty(Bic))
                    {
                        HasFinishedEditingBic = true;
                    }
                }
            });

            // Unlike the BIC, leaving the bank field always marks it finished, even when empty, so
            // an empty bank name shows an error on blur.
            OnBankBlur = new Command<int>((int tag) =>
            {
                HasFinishedEditingBank = true;
                bankFirstFocus = false;
            });

            OnBankChanged = new Command<int>((int tag) =>
            {
                if (!bankFirstFocus)
                {
                    HasFinishedEditingBank = true;
                }
            });

            // The IBAN has no first-focus gating, and passing true shows its error immediately on
            // each change. A change that brings the IBAN to full length triggers a remote validity
            // check.
            OnIbanChanged = new Command<int>(async tag =>
            {

                await FinishEditingIban(true);
            });
        }

        /// <summary>
        /// Resets the blocking and error flags before loading countries. It ends with
        /// HasServerError set to true, and SubmitRegulation clears that flag before each attempt.
        /// </summary>
        protected override async Task StartAsync()
        {
            await base.StartAsync();

            BlockCommands = false;
            HasIbanError = HasBankError = HasBicError = false;

            Countries = await this.ExecuteAsync(ct => PtPaymentService.GetPtAllowedIbanCountries(CancellationToken.None));

            // First throws if the loaded list has no "PT" entry. SelectedCountry must be set
            // before any IBAN formatting or validation, because both dereference it.
            SelectedCountry = Countries.First(c => c.CountryCode.Equals("PT"));

            HasServerError = true;
        }

        public Command<int> OnBankBlur { get; set; }
        public Command<int> OnBankChanged { get; set; }

        #region Properties Bank name


        /// <summary>
        /// The setter validates the current bank name first, so that HasBankError is fresh when it
        /// is combined with value. No PropertyChanged is raised for this property itself.
        /// </summary>
        public bool HasFinishedEditingBank
        {
            get { return _hasFinishedEditingBank; }
            set
            {
                ValidateBank(_bankName);
                _hasFinishedEditingBank = value;
                DisplayBankError = value && HasBankError;
            }
        }

        private bool _hasFinishedEditingBank;
        private bool _displayBankError;
        private bool? _isBankValid;

        /// <summary>
        /// Besides the flag, this sets the translated message or clears it, and sets IsBankValid to
        /// the inverse. IsBankValid stays null until this setter first runs.
        /// </summary>
        public bool DisplayBankError
        {
            get { return _displayBankError; }
            set
            {
                SetProperty(ref _displayBankError, value);

                if (value)
                {
                    BankNameError = _translationService.Get("global", "RegulationBankError");
                }
                else
                {
                    BankNameError = null;
                }
                IsBankValid = !value;
            }
        }

        public bool? IsBankValid
        {
            get { return _isBankValid; }
            set { if (SetProperty(ref _isBankValid, value)) RaisePropertyChanged(() => IsBankValid); }
        }


        /// <summary>
        /// Setting the name does not validate it. HasBankError only changes through the blur and
        /// change commands, and CanSave separately rejects an empty name.
        /// </summary>
        public string BankName
        {
            get { return _bankName; }
            set
            {
                if (SetProperty(ref _bankName, value))
                {
                    _regulationSubmitCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public string BankNameError
        {
            get { return _bankNameError; }
            set { if (SetProperty(ref _bankNameError, value)) RaisePropertyChanged(() => BankNameError); }
        }

        #endregion

        public Command<int> OnBicBlur { get; set; }
        public Command<int> OnBicChanged { get; set; }
        #region Properties Bic
        /// <summary>
        /// Mirrors HasFinishedEditingBank: it validates _bic, then shows the error only when both
        /// value and HasBicError are true.
        /// </summary>
        public bool HasFinishedEditingBic
        {
            get { return _hasFinishedEditingBic; }
            set
            {
                ValidateBic(_bic);
                _hasFinishedEditingBic = value;
                DisplayBicError = value && HasBicError;
            }
        }

        private bool _hasFinishedEditingBic;
        private bool _displayBicError;
        private bool? _isBicValid;

        public bool DisplayBicError
        {
            get { return _displayBicError; }
            set
            {
                SetProperty(ref _displayBicError, value);

                if (value)
                {
                    BicError = _translationService.Get("global", "RegulationBicError");
                }
                else
                {
                    BicError = null;
                }

                IsBicValid = !value;
            }
        }

        public bool? IsBicValid
        {
            get { return _isBicValid; }
            set { if (SetProperty(ref _isBicValid, value)) RaisePropertyChanged(() => IsBicValid); }
        }

        public string Bic
        {
            get { return _bic; }
            set
            {
                if (SetProperty(ref _bic, value))
                {
                    _regulationSubmitCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public string BicError
        {
            get { return _bicError; }
            set { if (SetProperty(ref _bicError, value)) RaisePropertyChanged(() => BicError); }
        }
        #endregion

        #region Properties Iban
        public Command<int> OnIbanChanged { get; set; }

        /// <summary>
        /// Strips hyphens and underscores before validating, so "1234-5678_" is checked as
        /// "12345678". The error is shown only when value is true and validation failed.
        /// </summary>
        public async Task FinishEditingIban(bool value)
        {
            await ValidateIbanAsync(_iban.Replace("-", "").Replace("_", ""));
            DisplayIbanError = value && HasIbanError;
        }

        private bool _displayIbanError;
        private bool? _isIbanValid;

        public bool DisplayIbanError
        {
            get { return _displayIbanError; }
            set
            {
                SetProperty(ref _displayIbanError, value);

                if (value)
                {
                    IbanError = _translationService.Get("global", "RegulationIbanError");
                }
                else
                {
                    IbanError = null;
                }

                // The validity indicator is updated only for a complete or empty IBAN. A partially
                // typed IBAN keeps whatever IsIbanValid it last had.
                if (IbanFullyField || string.IsNullOrEmpty(Iban)) IsIbanValid = !value;
            }
        }

        public bool? IsIbanValid
        {
            get { return _isIbanValid; }
            set { if (SetProperty(ref _isIbanValid, value)) RaisePropertyChanged(() => IsIbanValid); }
        }


        /// <summary>
        /// After the new text is stored, FormatIban removes whitespace and a leading country code,
        /// and a second notification pushes the normalized text back to the view. For example, with
        /// country "PT", typing "PT50 0002" leaves "500002".
        /// </summary>
        public string Iban
        {
            get { return _iban; }
            set
            {
                if (_iban.Equals(value)) return;

                if (SetProperty(ref _iban, value))
                {
                    _iban = FormatIban(_iban);
                    RaisePropertyChanged(() => Iban);
                }
            }
        }

        public bool DisplayIbanMask
        {
            get { return _displayIbanMask; }
            set
            {
                if (SetProperty(ref _displayIbanMask, value))
                {
                    RaisePropertyChanged((() => DisplayIbanMask));
                }
            }
        }

        public string IbanError
        {
            get
            {
                return _ibanError;
            }
            set { if (SetProperty(ref _ibanError, value)) RaisePropertyChanged(() => IbanError); }
        }

        private async Task ValidateIbanAsync(string iban)
        {
            await ValidateIban(iban);
            _regulationSubmitCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Rebuilds the full IBAN as country code plus the stripped text, then compares it to the
        /// country's Lenght. If Lenght is 25 and the code is "PT", exactly 23 stripped characters
        /// count as full.
        /// </summary>
        public bool IbanFullyField
        {
            get
            {
                var fullIban = $"{SelectedCountry.CountryCode}{_iban.Replace("-", "").Replace("_", "")}";
                return fullIban.Length == SelectedCountry.Lenght;
            }
        }

        /// <summary>
        /// Requires 8 to 11 characters inclusive. CanSave checks Bic for null or empty before
        /// reaching this, so the short-circuit keeps _bic.Length from being read on null.
        /// </summary>
        public bool BicFullyField
        {
            get { return _bic.Length >= 8 && _bic.Length <= 11; }
        }

        /// <summary>
        /// A short IBAN is not flagged, so partial input shows no error. Only an overlong IBAN, an
        /// empty one, an empty country code, or a full-length IBAN that the service rejects sets
        /// the error. With Lenght 25: 20 characters gives no error, 26 gives an error, and 25 calls
        /// IsIbanValid. IsValidating holds CanSave false for the whole check.
        /// </summary>
        public async Task ValidateIban(string iban)
        {
            IsValidating = true;

            if (string.IsNullOrEmpty(iban))
            {
                HasIbanError = true;
            }
            else
            {
                var fullIban = $"{SelectedCountry.CountryCode}{iban}";

                // Without a country code the prefixed length is meaningless, so the IBAN is
                // treated as invalid.
                if (!string.IsNullOrEmpty(SelectedCountry.CountryCode))
                {
                    if (fullIban.Length > SelectedCountry.Lenght)
                    {
                        HasIbanError = true;
                    }
                    else if (fullIban.Length == SelectedCountry.Lenght && !await this.ExecuteAsync(ct => PtPaymentService.IsIbanValid(ct, fullIban)))
                    {
                        HasIbanError = true;
                    }
                    else
                    {
                        HasIbanError = false;
                    }
                }
                else
                {
                    HasIbanError = true;
                }
            }

            IsValidating = false;
        }

        /// <summary>
        /// An empty name is an error, and so is any character outside BankRegex.
        /// </summary>
        public void ValidateBank(string bank)
        {
            if (string.IsNullOrEmpty(bank))
            {
                HasBankError = true;
            }
            else
            {
                Match match = BankRegex.Match(bank);

                if (!match.Success)
                {
                    HasBankError = true;
                }
                else
                {
                    HasBankError = false;
                }
            }
            _regulationSubmitCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Checks length only, not characters, so "ABCDPTPL" (8 characters) passes and "ABC" fails.
        /// </summary>
        public void ValidateBic(string bic)
        {
            if (string.IsNullOrEmpty(bic))
            {
                HasBicError = true;
            }
            else if (bic.Length < 8 || bic.Length > 11)
            {
                HasBicError = true;
            }
            else
            {
                HasBicError = false;
            }
            _regulationSubmitCommand.RaiseCanExecuteChanged();
        }


        /// <summary>
        /// Removes tabs, newlines, carriage returns and spaces, then drops one leading
        /// two-character country code. The comparison is case-sensitive, so a lowercase "pt50"
        /// keeps its prefix.
        /// </summary>
        public string FormatIban(string iban)
        {
            iban = Regex.Replace(iban, @"\t|\n|\r| ", "");
            if (iban.Length >= 2 && iban.Substring(0, 2).Equals(SelectedCountry.CountryCode))
            {
                iban = iban.Substring(2);
            }

            return iban;
        }

        public bool HasIbanError
        {
            get { return _hasIbanError; }
            set { if (SetProperty(ref _hasIbanError, value)) RaisePropertyChanged(() => HasIbanError); }
        }

        public bool HasBicError
        {
            get { return _hasBicError; }
            set { if (SetProperty(ref _hasBicError, value)) RaisePropertyChanged(() => HasBicError); }
        }

        public bool HasBankError
        {
            get { return _hasBankError; }
            set { if (SetProperty(ref _hasBankError, value)) RaisePropertyChanged(() => HasBankError); }
        }

        /// <summary>
        /// The setter re-raises command availability on every assignment, even when the value has
        /// not changed.
        /// </summary>
        public bool BlockCommands
        {
            get { return _blockCommands; }
            protected set
            {

                SetProperty(ref _blockCommands, value);
                OnRaiseCanExecuteChanged();
            }
        }

        private bool _isValidating;
        /// <summary>
        /// While this is true, CanSave returns false, so submit stays disabled during IBAN checks
        /// and during a submit.
        /// </summary>
        public bool IsValidating
        {
            get { return _isValidating; }
            set
            {
                SetProperty(ref _isValidating, value);
                RaisePropertyChanged(() => IsValidating);
                _regulationSubmitCommand.RaiseCanExecuteChanged();

            }
        }

        public bool HasServerError
        {
            get { return _hasServerError; }
            protected set
            {
                SetProperty(ref _hasServerError, value);
                OnRaiseCanExecuteChanged();
            }
        }

        #endregion

        /// <summary>
        /// Every condition must hold. The null or empty checks on Iban and Bic come before
        /// IbanFullyField and BicFullyField, so the length checks never see an empty or null value.
        /// </summary>
        protected virtual bool CanSave()
        {
            return !BlockCommands &&
                   !_hasIbanError &&
                   !_hasBicError &&
                   !_hasBankError &&
                   !_isValidating &&
                   !string.IsNullOrEmpty(Iban) &&
                   !string.IsNullOrEmpty(BankName) &&
                   !string.IsNullOrEmpty(Bic) &&
                   IbanFullyField &&
                   BicFullyField;
        }

        /// <summary>
        /// Blocks commands and sets IsValidating first, so the button cannot fire twice. On an
        /// exception, HasServerError is set, the error is handled, and the result is never read.
        /// The finally block always unblocks commands, and IsValidating is cleared on both paths.
        /// </summary>
        protected async Task SubmitRegulation()
        {
            BlockCommands = true;
            IsValidating = true;

            var regulationResult = new RegulationResult();
            HasServerError = false;
            try
            {
                regulationResult = await this.ExecuteAsync(ct => 
                                                                {
                                                                    // The saved IBAN is built the same way as in
                                                                    // IbanFullyField: country code plus the text without
                                                                    // hyphens and underscores.
                                                                    var fullIban = $"{SelectedCountry.CountryCode}{_iban.Replace("-", "").Replace("_", "")}";

                                                                    return LegalService.SaveAccountRegulationPt(fullIban,
                                                                                                                UserToken,
                                                                                                                Bic,
                                                                                                                BankName);
                                                                });
            }
            catch (Exception ex)
            {
                HasServerError = true;
                ErrorHandler.Handle(ex);
            }
            finally
            {
                BlockCommands = false;
            }

            if (!HasServerError)
            {
                // An allowed result copies the returned user into a PtUserModel and logs in. A
                // refused result with UserRegulationFailed navigates to the congratulation screen
                // and clears history. Any other refusal leaves the user on this screen.
                if (regulationResult.legalAuth.IsAllowed)
                {
                    await HandleLoginResponseAsync(new PtUserModel
                    {
                        UserId = regulationResult.user.UserId,
                        Username = regulationResult.user.Username,
                        CurrencySymbol = regulationResult.user.CurrencySymbol,
                        Currency = regulationResult.user.Currency,
                        LanguageCode = regulationResult.user.LanguageCode,
                        SiteCode = regulationResult.user.SiteCode,
                    });
                }
                else if (!regulationResult.legalAuth.IsAllowed && regulationResult.legalAuth.AuthenticationResultDetail == enmAuthenticationResultDetail.UserRegulationFailed)
                {
                    ChangePresentation(new NavigateAndClearHistoryPresentationHint(typeof(PtCongratulationViewModel), new { token = UserToken }));
                }

                // Runs after any server call that did not throw, whichever branch was taken. It is
                // not awaited, so the method does not wait for tracking to finish.
                _affiliationService.TrackRegisterAsync(regulationResult.username);
            }

            IsValidating = false;
        }

        /// <summary>
        /// Navigates to the confirmation screen, clearing history, only after the SSO login call
        /// has been awaited.
        /// </summary>
        private async Task HandleLoginResponseAsync(PtUserModel userModel)
        {
            await this.ExecuteAsync(ct => _authService.SsoRegulationLoginAsync(userModel));
            ChangePresentation(new NavigateAndClearHistoryPresentationHint(typeof(RegisterConfirmationViewModel)));
        }

        /// <summary>
        /// The IBAN input mask is shown only when the selected country code is exactly "PT".
        /// </summary>
        protected override void OnCountrySelectionChanged(CountrySelectionChangedEventArgs e)
        {
            DisplayIbanMask = e.CountryCode == "PT";
        }
    }
}
