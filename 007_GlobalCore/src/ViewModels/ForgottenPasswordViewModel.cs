/*
 * Drives a two-step password recovery screen. In the first step the user name and email go to the
 * auth service to fetch a security question. On success the question is stored, a screen event is
 * pushed and the view model moves to the second step. In the second step the same user name and
 * email, plus the typed answer, are sent to request the reset, a confirmation or error box is
 * shown, and the screen closes. One SubmitCommand serves both steps: CanSubmit and SubmitAsync
 * both branch on _step, and each input setter re-queries whether the command is enabled.
 */
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Ui;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
namespace Global.Core.ViewModels
{
    public class ForgottenPasswordViewModel : NavigationViewModel
    {
        private readonly IAuthService _authService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly ITranslationService _translationService;

        /// <summary>
        /// Kept as the concrete AsyncCommand so the property setters can call
        /// RaiseCanExecuteChanged on it. SubmitCommand exposes it only as ICommand.
        /// </summary>
        private AsyncCommand _submitCommand;

        private string _email;
        private string _userName;

        /// <summary>
        /// Selects which service call SubmitAsync makes and which fields CanSubmit requires. It
        /// only moves forward, once a question comes back without error.
        /// </summary>
        private enum Step
        {
            Step1,
            Step2
        }
        private Step _step;

        private string _securityAnswer;
        private string _securityQuestion;
        public ForgottenPasswordViewModel(IAuthService authService, IMessageBoxService messageBoxService, ITranslationService translationService)
        {
            // No menu, back allowed within this scope, and GoBackOnAccountClick set, so the
            // header's account button closes this screen instead of opening the account or login
            // screen.
            ShellCustomization = new ShellCustomization(isClosable: false, hasMenu: false, canGoBackInScope: true, isBackToHome: false, isRestricted: false, hideAccount: false, hideShell: false, hasDeferredConfiguration: null, GoBackOnAccountClick: true, clearOnNavigate: false, hideBack: false, isBrandLogoClickable: false, gotoHome: false);
            _authService = authService;
            _messageBoxService = messageBoxService;
            _translationService = translationService;

            _step = Step.Step1;

            // Must stay the last assignment here. The input setters dereference _submitCommand
            // whenever a value changes, so setting one of them before this line would hit a null
            // field.
            SubmitCommand = new AsyncCommand(SubmitAsync, CanSubmit);
        }

        /// <summary>
        /// Only records the step-one screen event, then returns an already completed task.
        /// </summary>
        protected override Task StartAsync()
        {
            GoogleTagManagerService.PushScreenNameEventForFireAndForget("ForgotPassword/Step1");

            return Task.FromResult(0);
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                // RaiseCanExecuteChanged runs only when SetProperty reports a real change, so
                // assigning the same text again does not re-query CanSubmit.
                if (SetProperty(ref _userName, value))
                    _submitCommand.RaiseCanExecuteChanged();
            }
        }

        public string Email
        {
            get { return _email; }
            set
            {
                if (SetProperty(ref _email, value))
                    _submitCommand.RaiseCanExecuteChanged();
            }
        }

        public string SecurityAnswer
        {
            get { return _securityAnswer; }
            set
            {
                if (SetProperty(ref _securityAnswer, value))
                    _submitCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Filled by SubmitAsync from the server's step-one result rather than typed by the user;
        /// it notifies the command like the other inputs.
        /// </summary>
        public string SecurityQuestion
        {
            get { return _securityQuestion; }
            set
            {
                if (SetProperty(ref _securityQuestion, value))
                    _submitCommand.RaiseCanExecuteChanged();
            }
        }

        public ICommand SubmitCommand
        {
            get
            {
                return _submitCommand;
            }
            private set
            {
                // Only the constructor assigns this, always with an AsyncCommand. Any other
                // ICommand would fail the cast.
                var c = (AsyncCommand)value;
                SetProperty(ref _submitCommand, c);
            }
        }
        /// <summary>
        /// IsNullOrWhiteSpace rejects null, empty and blank text. For example, user name "bob" with
        /// email " " gives false in both steps. In Step2 an empty answer also gives false.
        /// </summary>
        private bool CanSubmit()
        {
            switch (_step)
            {
                case Step.Step1:
                    return !string.IsNullOrWhiteSpace(_userName) && !string.IsNullOrWhiteSpace(_email);
                case Step.Step2:
                    return !string.IsNullOrWhiteSpace(_userName) && !string.IsNullOrWhiteSpace(_email) && !string.IsNullOrWhiteSpace(_securityAnswer);
            }

            // Reached only if _step holds a value outside the two enum members.
            return false;
        }

        /// <summary>
        /// Each step handles three failure shapes. A null result shows the generic message, a
        /// result with an error shows its Error text, and a thrown exception is captured and
        /// reported after the switch.
        /// </summary>
        private async Task SubmitAsync()
        {
            // Holds an exception from either step, so one shared message box after the switch
            // reports it with its Message.
            Exception exception = null;
            switch (_step)
            {
                case Step.Step1:
                    try
                    {
                        // The lambda takes the value ExecuteAsync supplies and passes it through
                        // as the service call's last argument.
                        var questionResult = await ExecuteAsync(_ => _authService.GetForgottenPasswordQuestionAsync(_userName, _email, _));

                        if (questionResult == null)
                        {
                            var messageTitle = _translationService.Get("global", "GenericErrorMessageTitle");
                            var messageText = _translationService.Get("global", "GenericErrorMessage");
                            await _messageBoxService.ShowAsync(messageTitle, messageText, "OK");
                            // Returning here leaves _step at Step1, so the next submit asks for
                            // the question again.
                            return;
                        }

                        if (questionResult.HasError())
                        {
                            var messageTitle = _translationService.Get("global", "GenericErrorMessageTitle");
                            await _messageBoxService.ShowAsync(messageTitle, questionResult.Error, "OK");
                            return;
                        }

                        SecurityQuestion = questionResult.SecurityQuestion;
                        GoogleTagManagerService.PushScreenNameEventForFireAndForget("ForgotPassword/Step2");
                        // Changed only after a question arrived without error. From now on each
                        // submit makes the reset call instead.
                        _step = Step.Step2;
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }
                    break;
                case Step.Step2:
                    try
                    {
                        // Sends the user name and email from step one together with the answer
                        // typed for the displayed question.
                        var forgottenPasswordResult = await ExecuteAsync(_ => _authService.ForgottenPasswordAsync(_userName, _email, _securityAnswer, _));

                        if (forgottenPasswordResult == null)
                        {
                            var messageTitle = _translationService.Get("global", "GenericErrorMessageTitle");
                            var messageText = _translationService.Get("global", "GenericErrorMessage");
                            await _messageBoxService.ShowAsync(messageTitle, messageText, "OK");
                        }
                        else if (forgottenPasswordResult.HasError())
                        {
                            var messageTitle = _translationService.Get("global", "GenericErrorMessageTitle");
                            await _messageBoxService.ShowAsync(messageTitle, forgottenPasswordResult.Error, "OK");
                        }
                        else
                        {
                            var m = _translationService.Get("global", "ForgottenPassword_ConfirmationTitle");
                            var mt = _translationService.Get("global", "ForgottenPassword_ConfirmationText");
                            await _messageBoxService.ShowAsync(m, mt, "OK");
                        }

                        // Runs after each of the three outcomes above, so the screen closes once
                        // any message has been dismissed. Only a thrown exception skips it and
                        // leaves the screen open.
                        this.Close(this);
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }
                    break;
            }

            // Shows the raw exception text under the generic error title.
            if (exception != null)
            {
                var messageTitle = _translationService.Get("global", "GenericErrorMessageTitle");
                await _messageBoxService.ShowAsync(messageTitle, exception.Message, "OK");
            }
        }
    }
}
