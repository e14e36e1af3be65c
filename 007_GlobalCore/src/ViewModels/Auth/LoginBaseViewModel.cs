namespace Global.Core.ViewModels.Auth
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Apps.Core.Infrastructure;
    using Apps.Core.Infrastructure.Commands;
    using Apps.Core.Infrastructure.Mvvm;
    using Apps.Core.Infrastructure.Ui;

    using Global.Core.Domains;
    using Global.Core.Domains.Auth;
    using Global.Core.Domains.Translations;
    using Global.Core.Helpers;

    /// <summary>
    /// The login view model base.
    /// </summary>
    /// <typeparam name="TUserContext">
    /// The concrete user context type
    /// </typeparam>
    /// <typeparam name="TLoginModel">
    /// The request model type
    /// </typeparam>
    /// <typeparam name="TLoginState">
    /// The request response type
    /// </typeparam>
    /// <typeparam name="TUserModel">
    /// The user model type
    /// </typeparam>
    /// <typeparam name="TUserInfoModel">
    /// The user info model type
    /// </typeparam>
    public abstract class LoginBaseViewModel<TUserContext, TLoginModel, TLoginState, TUserModel, TUserInfoModel>
        : NavigationViewModel, ILoginViewModel
        where TUserContext : IBaseUserContext<TUserModel, TUserInfoModel>
        where TLoginModel : BaseLoginModel<TUserModel>
        where TLoginState : BaseLoginState<TLoginModel, TUserModel>
        where TUserModel : BaseUserModel
        where TUserInfoModel : BaseUserInfoModel
    {
        /// <summary>
        /// The one and only UserContext instance
        /// </summary>
        private readonly TUserContext _userContext;

        /// <summary>
        /// The _affiliation service.
        /// </summary>
        private readonly IAffiliationService _affiliationService;

        /// <summary>
        /// The _keyboard service.
        /// </summary>
        private readonly IKeyboardService _keyboardService;

        /// <summary>
        /// The api service
        /// </summary>
        protected readonly IBaseAuthService<TLoginState, TUserModel, TUserInfoModel> AuthService;

        /// <summary>
        /// The <see cref="IMessageBoxService"/>.
        /// </summary>
        private readonly IMessageBoxService _messageBoxService;

        /// <summary>
        /// The translation service.
        /// </summary>
        private readonly ITranslationService _translationService;

        /// <summary>
        /// The _partner banner service.
        /// </summary>
        private readonly IPartnerBannerService _partnerBannerService;

        /// <summary>
        /// The _login.
        /// </summary>
        private string _login;

        /// <summary>
        /// The password.
        /// </summary>
        private string _password;

        /// <summary>
        /// The _remember me.
        /// </summary>
        private bool _rememberMe;

        /// <summary>
        /// The partner banner.
        /// </summary>
        private string _partnerBanner;

        /// <summary>
        /// The is partner banner visible.
        /// </summary>
        private bool _isPartnerBannerVisible;

        /// <summary>
        /// Indicates if signin in is in progress
        /// </summary>
        private bool _isSigningIn;

        /// <summary>
        /// The block commands.
        /// </summary>
        private bool _blockCommands;

        /// <summary>
        /// The _register redirect command.
        /// </summary>
        protected AsyncCommand _registerRedirectCommand;

        /// <summary>
        /// The login submit command.
        /// </summary>
        protected AsyncCommand _loginSubmitCommand;

        /// <summary>
        /// The _force show congrats popup.
        /// </summary>
        private bool _forceShowCongratsPopup;

        /// <summary>
        /// Gets or sets a value indicating whether block commands.
        /// </summary>
        public bool BlockCommands
        {
            get
            {
                return this._blockCommands;
            }

            protected set
            {
                this.SetProperty(ref this._blockCommands, value);
                // CanLogin and CanRegister both read this flag, so command availability is
                // re-evaluated whenever it changes.
                this.OnRaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginBaseViewModel{TUserContext,TLoginModel,TLoginState,TUserModel,TUserInfoModel}"/> class.
        /// </summary>
        /// <param name="userContext">
        /// The UserContext Singletons
        /// </param>
        /// <param name="authService">
        /// The api service.
        /// </param>
        /// <param name="messageBoxService">
        /// The message box service.
        /// </param>
        /// <param name="translationService">
        /// The translation service.
        /// </param>
        /// <param name="partnerBannerService">
        /// The partner banner service.
        /// </param>
        /// <param name="affiliationService">
        /// The affiliation service.
        /// </param>
        /// <param name="keyboardService">
        /// The _keyboard Service.
        /// </param>
        protected LoginBaseViewModel(
                                     TUserContext userContext,
                                     IBaseAuthService<TLoginState, TUserModel, TUserInfoModel> authService,
                                     IMessageBoxService messageBoxService,
                                     ITranslationService translationService,
                                     IPartnerBannerService partnerBannerService,
                                     IAffiliationService affiliationService,
                                     IKeyboardService keyboardService)
        {
            ShellCustomization = new ShellCustomization(false, false, true, false, false, false, false, () => true, true, false, false, false, false);
            this._userContext = userContext;
            this.AuthService = authService;
            this._messageBoxService = messageBoxService;
            this._translationService = translationService;
            this._partnerBannerService = partnerBannerService;
            this._affiliationService = affiliationService;
            this._keyboardService = keyboardService;

            // The submit command is not created here. A derived class must assign
            // LoginSubmitCommand before Login or Password is set, because their setters call it
            // without a null check.
            this.RegisterRedirectCommand = new AsyncCommand(this.RedirectRegister, this.CanRegister);
            this.ForgottenPasswordRedirectCommand = new Command(this.RedirectForgottenPassword);
        }

        /// <summary>
        /// Starts the async.
        /// </summary>
        /// <returns>
        /// Task 
        /// </returns>
        protected override async Task StartAsync()
        {
            // Because of ConfigureAwait(false), the property updates that follow are not
            // guaranteed to run on the captured context.
            var credentials =
                await this.AuthService.GetUserCredentialsAsync().ConfigureAwait(false);

            this.BlockCommands = false;
            if (credentials != null)
            {
                // Login is set before Password because the Login setter clears the password. The
                // reverse order would wipe the restored password.
                this.Login = credentials.Username;
                this.Password = credentials.Password;
                // RememberMe is switched on only when saved credentials exist. Otherwise it keeps
                // its current value.
                this.RememberMe = true;
            }

            // A null or empty banner result keeps the banner hidden.
            var banner = await this.ExecuteAsync(this._partnerBannerService.RegisterAsync);
            this.PartnerBanner = banner;
            this.IsPartnerBannerVisible = !string.IsNullOrEmpty(this.PartnerBanner);
        }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="requestParams">The request params.</param>
        public override void OnNavigatedTo(IDictionary<string, string> requestParams)
        {
            base.OnNavigatedTo(requestParams);

            // Unblock commands when navigate back
            this.BlockCommands = false;

            // Coming back to this screen with an authenticated user context closes it instead of
            // showing the form again.
            var userContext = this._userContext;
            if (userContext.Authenticated)
            {
                this.Close(this);
            }
        }

        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        public string Login
        {
            get
            {
                return this._login;
            }

            set
            {
                // SetProperty reports whether the value actually changed, so the password is
                // cleared only on a real username change. This keeps a password typed or restored
                // for one username from being submitted with another.
                if (this.SetProperty(ref this._login, value))
                {
                    this._loginSubmitCommand.RaiseCanExecuteChanged();

                    // Reseting password
                    this.Password = string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password
        {
            get
            {
                return this._password;
            }

            set
            {
                // Keeps the submit button in step with CanLogin, which requires a non-empty
                // password.
                if (this.SetProperty(ref this._password, value))
                    this._loginSubmitCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether remember me.
        /// </summary>
        public bool RememberMe
        {
            get
            {
                return this._rememberMe;
            }

            set
            {
                this.SetProperty(ref this._rememberMe, value);
            }
        }

        /// <summary>
        /// Gets or sets the partner banner.
        /// </summary>
        public string PartnerBanner
        {
            get
            {
                return this._partnerBanner;
            }

            set
            {
                this.SetProperty(ref this._partnerBanner, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is partner banner visible.
        /// </summary>
        public bool IsPartnerBannerVisible
        {
            get
            {
                return this._isPartnerBannerVisible;
            }

            set
            {
                this.SetProperty(ref this._isPartnerBannerVisible, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is signing in
        /// </summary>
        public bool IsSigningIn
        {
            get { return this._isSigningIn; }
            set { SetProperty(ref this._isSigningIn, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether force show congrats popup.
        /// </summary>
        public bool ForceShowCongratsPopup
        {
            get
            {
                return this._forceShowCongratsPopup;
            }

            set
            {
                this.SetProperty(ref this._forceShowCongratsPopup, value);
            }
        }

        #region COMMANDS

        /// <summary>
        /// Gets or sets the login command.
        /// </summary>
        public ICommand LoginSubmitCommand
        {
            get
            {
                return this._loginSubmitCommand;
            }

            set
            {
                this.SetProperty(ref this._loginSubmitCommand, value as AsyncCommand);
            }
        }

        /// <summary>
        /// Gets or sets the register redirect command.
        /// </summary>
        public ICommand RegisterRedirectCommand
        {
            get
            {
                return this._registerRedirectCommand;
            }

            set
            {
                this.SetProperty(ref this._registerRedirectCommand, value as AsyncCommand);
            }
        }

        /// <summary>
        /// Gets or sets the forgotten password redirect command.
        /// </summary>
        public ICommand ForgottenPasswordRedirectCommand { get; set; }

        /// <summary>
        /// Pass the user to the login service
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        protected async Task SubmitLoginAsync()
        {
            // Blocking first makes CanLogin return false, so the command cannot be started again
            // while the request is in flight.
            this.BlockCommands = true;
            TLoginState loginState = default(TLoginState);
            bool canceled = false;
            try
            {
                this._keyboardService.Hide();
                this.IsSigningIn = true;
                loginState = await this.GetLoginState();
            }
            catch (System.OperationCanceledException)
            {
                // Cancellation is reported to the user as a timeout. Any other exception still
                // propagates after the finally block runs.
                canceled = true;
            }
            finally
            {
                // Both flags are reset on every outcome, including exceptions, so the form is
                // never left disabled by a failed call.
                this.IsSigningIn = false;
                this.BlockCommands = false;
            }

            // Messages are shown only after the form is re-enabled. A null state with no
            // cancellation ends here without any message.
            if (canceled)
            {
                await this.DisplayTimeoutErrorAsync();
            }
            else if (loginState != null)
            {
                await this.HandleLoginResponseAsync(loginState);
            }
        }

        #endregion

        /// <summary>
        /// The get login state.
        /// </summary>
        /// <returns>
        /// The <see cref="TLoginState"/>.
        /// </returns>
        protected abstract Task<TLoginState> GetLoginState();

        /// <summary>
        /// Handles the login response async.
        /// </summary>
        /// <param name="loginState">State of the login.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        protected virtual async Task HandleLoginResponseAsync(TLoginState loginState)
        {
            // Recap is checked before authentication, so a user who needs a recap goes to the
            // recap screen even when authenticated.
            if (loginState.NeedRecap)
            {
                this.BlockCommands = false;
                this.ShowViewModel<Recap.RecapViewModel>();
            }
            else if (loginState.IsAuthenticated)
            {
                // The screen closes only after the success messages have been dismissed.
                await this.ProcessSuccessfulLogin(loginState);
                this.Close(this);
            }
            else
            {
                // Handlers are tried in order. Each returns null when the status is not its own,
                // and the first non-null task wins. Later handlers are never invoked.
                Task loginHandlingTask = null;
                foreach (var lhTask in this.GetLoginHandlingTasks(loginState))
                {
                    loginHandlingTask = lhTask.Invoke();
                    if (loginHandlingTask != null)
                    {
                        break;
                    }
                }

                // When no handler matches, the generic error is shown using the state's message
                // key.
                if (loginHandlingTask == null)
                {
                    loginHandlingTask = this.DisplayLoginErrorMessage(loginState);
                }

                await loginHandlingTask;
            }
        }

        /// <summary>
        /// Processes the successful login.
        /// </summary>
        /// <param name="loginState">State of the login.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        protected async Task ProcessSuccessfulLogin(TLoginState loginState)
        {
            // Commands stay blocked while the success messages are shown, until the screen is
            // closed.
            this.BlockCommands = true;

            // Affiliation: Track login:
            this._affiliationService.TrackFirstLoginAsync(loginState.User.Username);

            // Each message is awaited, so the informative message always appears before the
            // credential messages.
            await this.DisplayInformativeMessageAsync(loginState);
            await this.DisplayCredentialMessagesAsync(loginState);
        }

        /// <summary>
        /// Gets the login handling tasks.
        /// </summary>
        /// <param name="loginState">State of the login.</param>
        /// <returns>The <see cref="IEnumerable"/>.</returns>
        protected virtual IEnumerable<System.Func<Task>> GetLoginHandlingTasks(TLoginState loginState)
        {
            // Status is compared case-insensitively and must not be null. Derived classes append
            // their own handlers after this one.
            var ret = new List<System.Func<Task>>();
            ret.Add(
                () => 
                (loginState.Status.Equals("AccountDeactivatedByUser", System.StringComparison.OrdinalIgnoreCase)
                || loginState.Status.Equals("AccountBlocked", System.StringComparison.OrdinalIgnoreCase)) 
                ? this.DisplayAccountDeactivatedErrorMessage(loginState) : null);
            return ret;
        }

        #region EVENTS

        /// <summary>
        /// Redirect on forgotten password
        /// </summary>
        private void RedirectForgottenPassword()
        {
            // Commands stay blocked until OnNavigatedTo clears the flag on return to this screen.
            this.BlockCommands = true;
            ShowViewModel<ForgottenPasswordViewModel>();
        }

        /// <summary>
        /// Redirect user to register confirmation page
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        private async Task RedirectRegister()
        {
            this.BlockCommands = true;
            this.ShowViewModel<RegisterViewModel>();

            // Unlike the forgotten-password path, commands are re-enabled after a fixed one-second
            // delay rather than on return.
            await Task.Delay(1000);
            this.BlockCommands = false;
        }

        #endregion

        #region VALIDATION

        /// <summary>
        /// Determines whether login can be performed
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        protected virtual bool CanLogin()
        {
            // A whitespace-only login or password counts as filled in, since only null and empty
            // are rejected.
            return !this.BlockCommands
                   && !string.IsNullOrEmpty(this.Login)
                   && !string.IsNullOrEmpty(this.Password);
        }

        /// <summary>
        /// Determines whether register can be performed
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool CanRegister()
        {
            return !this.BlockCommands;
        }

        #endregion VALIDATION

        #region POPUP

        /// <summary>
        /// Display general error timeout messages
        /// </summary>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        private async Task DisplayTimeoutErrorAsync() 
        {
            var title = this._translationService.Get("global", "GenericErrorMessageTitle");
            var content = this._translationService.Get("global", "GenericErrorMessage");

            await this.ShowMessageBoxAsync(title, content);
        }

        /// <summary>
        /// Display information messages
        /// </summary>
        /// <param name="loginState">
        /// The login state.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        private async Task DisplayInformativeMessageAsync(TLoginState loginState)
        {
            if (loginState.User != null &&
                !string.IsNullOrEmpty(loginState.User.InformativeMessage))
            {
                var title = this._translationService.Get("global", "Popup_Informations");
                // Markup is stripped because the server text is shown in a plain message box.
                await this.ShowMessageBoxAsync(title, loginState.User.InformativeMessage.StripTags());
            }
        }

        /// <summary>
        /// Display credential messages
        /// </summary>
        /// <param name="loginState">
        /// The login state.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        private async Task DisplayCredentialMessagesAsync(TLoginState loginState)
        {
            if (loginState.User != null &&
                loginState.User.CredentialMessages != null && 
                loginState.User.CredentialMessages.Any())
            {
                var title = this._translationService.Get("global", "Popup_Informations");
                // Messages are joined one per line before tags are stripped. For example, ["A",
                // "B"] becomes "A\nB".
                var credentialMessagesText = string.Join(
                    "\n", 
                    loginState.User.CredentialMessages).StripTags();

                await this.ShowMessageBoxAsync(title, credentialMessagesText);
            }
        }

        /// <summary>
        /// Display login error messages
        /// </summary>
        /// <param name="loginState"></param>
        /// <returns></returns>
        private Task DisplayLoginErrorMessage(TLoginState loginState)
        {
            // Message is used as a translation key, not as display text.
            return this.ShowMessageBoxAsync(GetGenericErrorTitle(), GetTranslation(loginState.Message).StripTags());
        }

        /// <summary>
        /// Display login account deactivated error messages
        /// </summary>
        /// <param name="loginState">The login state.</param>
        /// <returns>The <see cref="Task" />.</returns>
        private Task DisplayAccountDeactivatedErrorMessage(TLoginState loginState)
        {
            // The reactivation date uses the current culture's short date pattern ("d"). It is an
            // empty string when no date is set. User must not be null on this path.
            var aux = loginState.User.ReactivationDate.HasValue ? loginState.User.ReactivationDate.Value.ToString("d") : string.Empty;
            // Populate receives the date, the balance and the currency symbol, in that order.
            var text = GetTranslation(loginState.Message).Populate(
                                                                    aux, 
                                                                    loginState.User.Balance.ToString(), 
                                                                    loginState.User.CurrencySymbol)
                                                         .StripTags();
            return ShowMessageBoxAsync(this.GetGenericErrorTitle(), text);
        }
        #endregion

        #region MESSAGEBOX

        /// <summary>
        /// The show message box.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        /// <param name="content">
        /// The content.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        protected Task ShowMessageBoxAsync(string title, string content)
        {
            // Every message box in this screen has a single "OK" button.
            return this._messageBoxService.ShowWithCustomButtonsAsync(title, content, "OK");
        }

        #endregion

        #region TRANSLATIONS

        /// <summary>
        /// The get generic error title.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetGenericErrorTitle()
        {
            return this.GetTranslation("GenericErrorMessageTitle");
        }

        /// <summary>
        /// Get translation by key.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        protected string GetTranslation(string key)
        {
            // All lookups in this class use the "global" section.
            return this._translationService.Get("global", key);
        }

        #endregion TRANSLATIONS

        #region INavigationViewModel implementation

        /// <summary>
        /// The interface for navigation.
        /// </summary>
        public System.Type InterfaceForNavigation
        {
            get
            {
                // Returns the interface rather than the concrete type, so every derived login
                // screen is identified as ILoginViewModel.
                return typeof(ILoginViewModel);
            }
        }
       
        #endregion
    }
}
