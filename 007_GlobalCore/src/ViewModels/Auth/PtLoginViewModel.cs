namespace Global.Core.ViewModels.Auth
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Apps.Core.Infrastructure;
    using Apps.Core.Infrastructure.Commands;
    using Apps.Core.Infrastructure.Mvvm;
    using Apps.Core.Infrastructure.Ui;

    using Global.Core.Domains;
    using Global.Core.Domains.Auth;
    using Global.Core.Domains.Auth.Pt;
    using Global.Core.Domains.Translations;
    using Global.Core.ViewModels.Auth.Pt;
    using Global.Core.ViewModels.LegalAuthentication;
    using Global.Core.ViewModels.LegalAuthentication.Pt;
    using Global.Core.ViewModels.Pt;
    using Global.Core.ViewModels.SideMenu.Other;

    /// <summary>
    /// The login view model.
    /// </summary>
    public class PtLoginViewModel : LoginBaseViewModel<IPtUserContext, PtLoginModel, PtLoginState, PtUserModel, PtUserInfoModel>
    {
        /// <summary>
        /// The _snackbar service.
        /// </summary>
        private readonly ISnackbarService _snackbarService;

        /// <summary>
        /// The _user context.
        /// </summary>
        private readonly IPtUserContext _userContext;

        /// <summary>
        /// The _translation service.
        /// </summary>
        private readonly ITranslationService _translationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="PtLoginViewModel"/> class.
        /// </summary>
        /// <param name="userContext">
        /// The user Context.
        /// </param>
        /// <param name="authService">
        /// The login api service.
        /// </param>
        /// <param name="messageBoxService">
        /// The _message box service.
        /// </param>
        /// <param name="translationService">
        /// The translation service.
        /// </param>
        /// <param name="partnerBannerService">
        /// The partner Banner Service.
        /// </param>
        /// <param name="affiliationService">
        /// The affiliation Service.
        /// </param>
        /// <param name="keyboardService">
        /// The _keyboadrd service.
        /// </param>
        /// <param name="snackbarService">
        /// The snackbar service.
        /// </param>
        public PtLoginViewModel(
            IPtUserContext userContext, 
            IPtAuthService authService,
            IMessageBoxService messageBoxService,
            ITranslationService translationService,
            IPartnerBannerService partnerBannerService,
            IAffiliationService affiliationService,
            IKeyboardService keyboardService,
            ISnackbarService snackbarService)
            : base(userContext, authService, messageBoxService, translationService, partnerBannerService, affiliationService, keyboardService)
        {
            // Assigned in the constructor so the command exists before StartAsync sets Login and
            // Password, whose setters call it.
            this.LoginSubmitCommand = new AsyncCommand(this.SubmitLoginAsync, this.CanLogin);
            // Kept separately because the base class holds its own copies privately.
            this._snackbarService = snackbarService;
            this._userContext = userContext;
            this._translationService = translationService;
        }

        /// <summary>
        /// The get login state.
        /// </summary>
        /// <returns>The login state</returns>
        protected override async Task<PtLoginState> GetLoginState()
        {
            // The token supplied by ExecuteAsync is forwarded to LoginAsync.
            return await this.ExecuteAsync(ct => this.AuthService.LoginAsync(this.Login, this.Password, this.RememberMe, ct, null));
        }

        /// <summary>
        /// The get login handling tasks.
        /// </summary>
        /// <param name="loginState">
        /// The login state.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable{Task}"/>.
        /// </returns>
        protected override IEnumerable<System.Func<Task>> GetLoginHandlingTasks(PtLoginState loginState)
        {
            // Base handlers come first, so a deactivated or blocked account takes precedence over
            // the statuses added here. Each lambda is a distinct delegate, so Union drops none of
            // them.
            return 
                base.GetLoginHandlingTasks(loginState)
                    .Union(this.GetPtLoginHandlingTasks(loginState));
        }
         
        /// <summary>
        /// Gets the pt login handling tasks.
        /// </summary>
        /// <param name="loginState">State of the login.</param>
        /// <returns>The <see cref="IEnumerable"/>.</returns>
        private IEnumerable<System.Func<Task>> GetPtLoginHandlingTasks(PtLoginState loginState)
        {
            // At most one of these matches, since the status strings differ. The regulation and
            // document paths both receive RegulationToken.
            var ret = new List<System.Func<Task>>();
            ret.Add(
                this.CreateTaskForStatus(loginState, "RedirectToRegulationPage", 
                    () => this.ProcessRedirectToRegulationPage(loginState.RegulationToken)));
            ret.Add(
                this.CreateTaskForStatus(loginState, "UserAccountValidationPending",
                    this.ProcessShowAccountValidationPendingPopup));
            ret.Add(
                this.CreateTaskForStatus(loginState, "DeactivatedbyEvsaVelDocumentRejected",
                    this.ProcessShowAccountRejectedPopup));
            ret.Add(
                this.CreateTaskForStatus(loginState, "RedirectToDocumentPopup",
                    () => this.ProcessShowDocumentUploadPage(loginState.RegulationToken)));

            return ret;
        }

        /// <summary>
        /// Creates the task for status.
        /// </summary>
        /// <param name="loginState">State of the login.</param>
        /// <param name="expectedStatus">The expected status.</param>
        /// <param name="func">The function.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        private System.Func<Task> CreateTaskForStatus(PtLoginState loginState, string expectedStatus, System.Func<Task> func)
        {
            // The status comparison is deferred until the handler is invoked, and func runs only
            // on a case-insensitive match.
            return () => loginState.Status.Equals(expectedStatus, System.StringComparison.OrdinalIgnoreCase) ? func.Invoke() : null;
        }

        /// <summary>
        /// Processes the redirect to regulation page.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        protected virtual Task ProcessRedirectToRegulationPage(string token)
        {
            // The token is passed as a navigation parameter named "token".
            return Task.Run(() => this.ShowViewModel<IRegulationViewModel>(new { token }));
        }

        /// <summary>
        /// Processes the show account validation pending popup.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        protected virtual Task ProcessShowAccountValidationPendingPopup()
        {
            return Task.Run(() => this.ShowViewModel<AccountValidationStillProcessingViewModel>());
        }

        /// <summary>
        /// Processes the show account rejected popup.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        protected virtual Task ProcessShowAccountRejectedPopup()
        {
            return Task.Run(() => this.ShowViewModel<AccountValidationRejectedViewModel>());
        }

        /// <summary>
        /// Processes the show document upload page.
        /// </summary>
        /// <param name="regulationToken">The regulation token.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        protected virtual Task ProcessShowDocumentUploadPage(string regulationToken)
        {
            // Here the same token is passed under the name "regulationToken".
            return Task.Run(() => this.ShowViewModel<PtCongratulationViewModel>(new { regulationToken }));
        }

        /// <summary>
        /// Handles the login response async.
        /// </summary>
        /// <param name="loginState">State of the login.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        protected override async Task HandleLoginResponseAsync(PtLoginState loginState)
        {
            // Migration is checked before everything else, including recap and authentication.
            if (loginState.NeedMigration)
            {
                var migratedUser = loginState.MigratedUser;
                ShowDialogViewModel<PtMigrationDialogViewModel>(null);
            } 
            else if (loginState.IsAuthenticated 
                     && loginState.ShouldCongratulateUser
                     && !loginState.NeedRecap)
            {
                await this.ProcessShowAccountCongratulations(loginState);
            }
            else
            {
                // The restriction notice does not stop the flow. It is shown as a snackbar, and
                // the normal handling still runs.
                if (this._userContext.IsRestrictedAccess && !loginState.NeedRecap)
                {
                    var loginRestrictionMessage = this._translationService.Get("global", "Login_SelfExcluded_Message_Warning");
                    this._snackbarService.AddNotification(loginRestrictionMessage);
                }

                await base.HandleLoginResponseAsync(loginState);
            }
        }
        /// <summary>
        /// Processes the show account congratulations.
        /// </summary>
        /// <param name="loginState">The login state.</param>
        /// <returns>The <see cref="Task" />.</returns>
        protected virtual async Task ProcessShowAccountCongratulations(PtLoginState loginState)
        {
            // The congratulation screen opens before the success messages. Unlike the base
            // authenticated branch, this path does not close the login screen.
            this.ShowViewModel<AccountValidationSuccessViewModel>();
            await this.ProcessSuccessfulLogin(loginState);
        }
    }
}
