/*
 * Drives the password renewal screen opened for an expired password. Init stores the renewal token
 * and the login. The Password and ConfirmPassword setters recompute strength and confirmation and
 * refresh the command's enabled state. The command stays disabled until strength is Medium or
 * Strong and both fields match. On success the screen closes and a translated success box follows;
 * on any failure a generic error box is shown instead.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Ui;
using Global.Core.Domains.Auth.It;
using Global.Core.Domains.Translations;
using Global.Core.Enums;
using Global.Core.Helpers;

namespace Global.Core.ViewModels.Auth
{
    public class ChangePasswordViewModel : NavigationViewModel
    {
        private string _token;
        private string _login;
        private readonly IItAuthService _authService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly ITranslationService _translationService;

        /// <summary>
        /// The login is appended after a space and the whole title is uppercased with the current
        /// culture; before Init runs the login is null, so only the translated text and a trailing
        /// space remain.
        /// </summary>
        public string PasswordRenewalTitle { get { return (_translationService.Get("global", "PasswordRenewalTitle") + " " + _login).ToUpper(); } }
        public string AccountItPassworExpired { get { return _translationService.Get("global", "AccountItPassworExpired"); } }
        public string RegisterPassword { get { return _translationService.Get("global", "Register_Password") + " :"; } }
        public string RegisterSaisiePwdValidErr { get { return _translationService.Get("global", "Register_SaisiePwdValidErr"); } }
        public string RegisterConfirmPassword { get { return _translationService.Get("global", "Register_ConfirmPassword") + " :"; } }
        public string RecapOk { get { return _translationService.Get("global", "Recap_OK"); } }

        public ChangePasswordViewModel(ITranslationService translationService, IItAuthService authService, IMessageBoxService messageBoxService)
        {
            _translationService = translationService;
            _authService = authService;
            _messageBoxService = messageBoxService;

            // Starting at Weak makes the indicator show the lowest image and keeps the command
            // disabled until a password is typed.
            _passwordStrength = PasswordStrength.Weak;

            // The command must exist before either password setter runs, because both call
            // RaiseCanExecuteChanged on it.
            RenewPasswordCommand = new AsyncCommand(RenewPassword, RenewPasswordCommandEnabled);
            RenewPasswordInProgress = false;
        }

        private string _password;
        public string Password
        {
            get { return _password; }
            set
            {
                SetProperty(ref _password, value);

                // Strength is recomputed from the new value on every change; the image, the
                // confirmation flag and the command state all depend on it, so each is refreshed
                // here.
                _passwordStrength = PasswordHelper.PasswordStrengthValidate(_password);
                RaisePropertyChanged(() => PasswordStrengthImageUrl);
                RaisePropertyChanged(() => IsPasswordConfirmed);
                _renewPasswordCommand.RaiseCanExecuteChanged();
            }
        }

        private string _confirmPassword;
        public string ConfirmPassword
        {
            get { return _confirmPassword; }
            set
            {
                SetProperty(ref _confirmPassword, value);
                // Changing only the confirmation cannot affect strength, so just the match flag
                // and the command state are refreshed.
                RaisePropertyChanged(() => IsPasswordConfirmed);
                _renewPasswordCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsPasswordConfirmed
        {
            // Uses ordinal equality and rejects null or empty fields, so "abc" with "abc" is true
            // while "" with "" is false.
            get { return !string.IsNullOrEmpty(_password) && !string.IsNullOrEmpty(_confirmPassword) && (_password == _confirmPassword); }
        }

        private PasswordStrength _passwordStrength;
        public string PasswordStrengthImageUrl
        {
            get
            {
                // Any value other than Strong or Medium, including the initial Weak, maps to the
                // first difficulty image.
                switch (_passwordStrength)
                {
                    case PasswordStrength.Strong:
                        return "res:pw_difficulty_3";
                    case PasswordStrength.Medium:
                        return "res:pw_difficulty_2";
                    default:
                        return "res:pw_difficulty_1";
                }
            }
        }

        /// <summary>
        /// Receives the navigation parameters; the token is later sent as RenewalToken and the
        /// login is shown in the title.
        /// </summary>
        public void Init(string token, string login)
        {
            _token = token;
            _login = login;
        }

        private AsyncCommand _renewPasswordCommand;
        public ICommand RenewPasswordCommand
        {
            get { return _renewPasswordCommand; }
            // A value that is not an AsyncCommand is stored as null by the as cast.
            set { SetProperty(ref _renewPasswordCommand, value as AsyncCommand); }
        }

        private bool _renewPasswordInProgress;
        public bool RenewPasswordInProgress
        {
            get { return _renewPasswordInProgress; }
            private set
            {
                SetProperty(ref _renewPasswordInProgress, value);
            }
        }

        protected override async Task StartAsync()
        {
            await base.StartAsync();
        }

        private async Task RenewPassword()
        {
            RenewPasswordInProgress = true;
            var isCatched = false;
            try
            {
                var passwordRenewRequestData = new PasswordRenewalRequestViewModel()
                {
                    NewPassword = Password,
                    RenewalToken = _token
                };

                // The request carries the current Password and the token from Init; an exception
                // skips the success path and lands in the catch block.
                await ExecuteAsync(x => _authService.RenewPasswordAsync(passwordRenewRequestData, x), false, true);

                RenewPasswordInProgress = false;
                var passwordRenewTitle = _translationService.Get("global", "Password_renewal");
                var passwordRenewMessage = _translationService.Get("global", "ForgottenPassword_RenewalSuccess");
                // The view is closed before the success box is awaited, so the message appears
                // after the screen is gone.
                Close(this);
                await _messageBoxService.ShowAsync(passwordRenewTitle, passwordRenewMessage, "OK");
            }
            catch
            {
                isCatched = true;
                RenewPasswordInProgress = false;
            }
            // The error box is shown outside the catch, after the progress flag has already been
            // cleared.
            if (isCatched)
            {
                var messageTitle = _translationService.Get("global", "GenericErrorMessageTitle");
                var messageText = _translationService.Get("global", "GenericErrorMessage");
                var tryAgainLabel = _translationService.Get("global", "TryAgain");
                await _messageBoxService.ShowAsync(messageTitle, messageText, tryAgainLabel);
            }
        }

        private bool RenewPasswordCommandEnabled()
        {
            // Example: Medium strength with matching non-empty fields enables the command; Strong
            // strength with mismatched fields does not.
            return (_passwordStrength == PasswordStrength.Medium || _passwordStrength == PasswordStrength.Strong) &&
                IsPasswordConfirmed;
        }
    }
}
