/*
 * Shared view model for embedded web pages and the callbacks those pages trigger in the app.
 * `SetTargetUrl` builds the page address from a configured base URL. `GenerateContext` and
 * `GenerateToken` expose the user context as JSON and the current token. The `Sso*` and
 * `Redirect*` methods refresh user info, publish messenger messages, track affiliation events, log
 * out and navigate. Most of them catch exceptions and pass them to `ErrorHandler`. `IsDead` is
 * cleared on arrival and set on leaving. The header close button can be hidden and later restored
 * from a saved shell customization.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Navigation;
using Apps.Core.Infrastructure.Ui;
using Apps.Core.WebApi;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.Events;
using Global.Core.Helpers;
using Global.Core.ViewModels.Auth;
using Global.Core.ViewModels.LegalAuthentication;
using Newtonsoft.Json;
using IAffiliationService = Apps.Core.Infrastructure.IAffiliationService;

namespace Global.Core.ViewModels.Webview
{
    /// <summary>
    /// Base view model to share code and reuse id web view
    /// </summary>
    public class BaseWebViewModel : SimpleBaseWebViewModel
    {
        private readonly ITokenService _tokenService;
        protected readonly IUserContext UserContext;
        private readonly IAuthService _authService;
        private readonly IAffiliationService _affiliationService;
        private readonly IConfigurationService _configurationService;
        /// <summary>
        /// Header customization saved by `SsoHideHeaderCloseButton`, so `SsoShowHeaderCloseButton`
        /// can put it back.
        /// </summary>
        private ShellCustomization _currentShellCustomization;
        private readonly ITranslationService _translationService;
        /// <summary>
        /// Cached after the first lookup by `GetHeaderViewModel`.
        /// </summary>
        private IHeaderViewModel _headerViewModel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tokenService"></param>
        /// <param name="usercontext"></param>
        /// <param name="authService"></param>
        public BaseWebViewModel(ITokenService tokenService, IUserContext usercontext, IAuthService authService, IConfigurationService configurationService, IAffiliationService affiliationService, ITranslationService translationService)
        {
            _tokenService = tokenService;
            UserContext = usercontext;
            _authService = authService;
            _affiliationService = affiliationService;
            _configurationService = configurationService;
            _translationService = translationService;
        }

        /// <summary>
        /// Set the page path
        /// </summary>
        /// <param name="targetUrl">The action path</param>
        /// <param name="isUniverse">Is it an universe path?</param>
        public void SetTargetUrl(string targetUrl, bool isUniverse = false)
        {
            // Null or empty input leaves the previous `TargetUrl` unchanged.
            if (string.IsNullOrEmpty(targetUrl)) return;
            // The path is appended to the base with no separator added. For example, base "B" and
            // path "p" give "Bp".
            TargetUrl = String.Format("{0}{1}",
                isUniverse ? _configurationService.WebAppBaseUrlUniverse : _configurationService.WebAppBaseUrlGlobal,
                targetUrl);
        }

        public virtual void OnWebViewLoaded(Object obj, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Marks the page alive before the base navigation logic runs.
        /// </summary>
        public override void OnNavigatedTo(IDictionary<string, string> requestParams)
        {
            IsDead = false;
            base.OnNavigatedTo(requestParams);
        }

        /// <summary>
        /// Marks the page dead before the base class decides whether leaving is allowed. The flag
        /// stays set even if that decision returns false.
        /// </summary>
        public override async Task<bool> OnNavigatingFromAsync()
        {
            IsDead = true;
            return await base.OnNavigatingFromAsync();
        }

        public string GenerateContext()
        {
            // Serializes the whole user context object with Json.NET, so every public property it
            // exposes ends up in the string.
            return JsonConvert.SerializeObject(UserContext);
        }

        public string GenerateToken()
        {
            return _tokenService.Token.Value;
        }

        /// <summary>
        /// Asks the rest of the app, through the messenger, to reload the balance.
        /// </summary>
        public void UniverseBalanceChanged()
        {
            Messenger.Publish(new RequestBalanceUpdateMessage(this));
        }

        /// <summary>
        /// Only an authenticated user is logged out and sent back to the root page. Otherwise
        /// nothing happens.
        /// </summary>
        public async Task SsoDisconnectAsync()
        {
            if (UserContext.Authenticated)
            {
                await UserContext.ApplyLogoutStateAsync();
                this.GoBackToRoot();
            }
        }

        #region SHIELD

        /// <summary>
        /// Opens the regulation view model, passing the given token as `ShieldToken`.
        /// </summary>
        public void SsoRegisteRregulation(string token)
        {
            try
            {
                ShowViewModel<IRegulationViewModel>(new
                {
                    ShieldToken = token
                });

            }
            catch (Exception exception)
            {
                ErrorHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Stores the new token first, then completes the register-login with the serialized user
        /// model. After that it announces the registration and turns off in-scope navigation. The
        /// affiliation tracking call is started without being awaited.
        /// </summary>
        public async Task SsoRegisterLoginAsync(string serializedUsermodel, string token)
        {
            try
            {
                _tokenService.UpdateToken(new Token(token), false);
                var userModel = await _authService.SsoRegisterLoginAsync(serializedUsermodel);
                Messenger.Publish(new RegisterIn(this));
                NavigationInScopeDesactivated = true;
                _affiliationService.TrackRegisterAsync(userModel.Username);
            }
            catch (Exception exception)
            {
                ErrorHandler.Handle(exception);
            }
        }

        /// <summary>
        /// `async void`, so the caller cannot await completion or observe a failure. The refresh
        /// runs through `ExecuteAsync` without a loading bar.
        /// </summary>
        public async void SsoWithdrawSuccess()
        {
            await this.ExecuteAsync(x => _authService.RefreshUserInfoAsync(x), showsLoadingBar: false);
        }

        /// <summary>
        /// Navigates to login and clears the navigation history.
        /// </summary>
        public void SsoExitWithdraw()
        {
            try
            {
                ChangePresentation(new NavigateAndClearHistoryPresentationHint(typeof (ILoginViewModel)));
            }
            catch (Exception exception)
            {
                ErrorHandler.Handle(exception);
            }
        }

        public void SsoWithdrawError(string message)
        {
            try
            {
            }
            catch (Exception exception)
            {
                Logger.LogError(message + Environment.NewLine + exception);
            }
        }

        /// <summary>
        /// Passes the work to `ErrorHandler.HandleAsync`, so failures in the refresh or tracking go
        /// to the shared error handling.
        /// </summary>
        public void SsoDepositSuccess(string amount, bool isFirstDeposit)
        {
            ErrorHandler.HandleAsync(() => TrySsoDepositSuccessAsync(amount, isFirstDeposit));
        }

        /// <summary>
        /// Refreshes user info before tracking, so the username and currency read afterwards come
        /// from the refreshed context.
        /// </summary>
        private async Task TrySsoDepositSuccessAsync(string amount, bool isFirstDeposit)
        {
            await
                this.ExecuteAsync(x => _authService.RefreshUserInfoAsync(x), showsLoadingBar: false);

            double dAmount;
            // Parsing uses the invariant culture, so "12.5" gives 12.5. `NumberStyles.Float` does
            // not allow group separators, so "12,50" fails to parse and is tracked as 0.
            if (!Double.TryParse(amount, NumberStyles.Float, CultureInfo.InvariantCulture, out dAmount))
            {
                dAmount = 0;
            }

            _affiliationService.TrackDepositAsync(UserContext.Username, UserContext.CurrencyCodeThreeLetters, dAmount, isFirstDeposit);
        }

        /// <summary>
        /// Navigates to the account page and clears the navigation history.
        /// </summary>
        public void SsoExitDepositMyAccount()
        {
            try
            {
                ChangePresentation(new NavigateAndClearHistoryPresentationHint(typeof (IAccountViewModel)));
            }
            catch (Exception exception)
            {
                ErrorHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Navigates to login and clears the navigation history.
        /// </summary>
        public void SsoExitDeposit()
        {
            try
            {
                ChangePresentation(new NavigateAndClearHistoryPresentationHint(typeof(ILoginViewModel)));
            }
            catch (Exception exception)
            {
                ErrorHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Unlike the other refresh calls, this one bypasses `ExecuteAsync` and cannot be
        /// cancelled.
        /// </summary>
        public async Task SsoUpdateUser()
        {
            await _authService.RefreshUserInfoAsync(System.Threading.CancellationToken.None);
        }

        public void SsoDepositError(string message)
        {
            try
            {
            }
            catch (Exception exception)
            {
                Logger.LogError(message + Environment.NewLine + exception);
            }
        }

        /// <summary>
        /// Closes this page and publishes a badge refresh for the mailbox. It then goes back to the
        /// mailbox and shows it again.
        /// </summary>
        public void SsoMailBoxDelete()
        {
            try
            {
                Close(this);
                Messenger.Publish(new UpdateSideMenuBadge(this, UpdateSideMenuBadgeTarget.Mailbox,UpdateSideMenuBadgeAction.Refresh));
                GoBackTo<MailboxViewModel>();
                ShowViewModel<MailboxViewModel>();
            }
            catch (Exception exception)
            {
                ErrorHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Forwards the screen name to Google Tag Manager without waiting for the result.
        /// </summary>
        public void SsoGoogleTagManagerPushScreen(string screenName)
        {
            GoogleTagManagerService.PushScreenNameEventForFireAndForget(screenName);
        }

        public void RedirectToLogin()
        {
            try
            {
                ShowViewModel<ILoginViewModel>();
            }
            catch (Exception exception)
            {
                ErrorHandler.Handle(exception);
            }
        }

        /// <summary>
        /// Same navigation as `SsoRegisteRregulation`: opens the regulation view with the token as
        /// `ShieldToken`.
        /// </summary>
        public void RedirectToRegulationPage(string token)
        {
            try
            {
                ShowViewModel<IRegulationViewModel>(new
                {
                    ShieldToken = token
                });

            }
            catch (Exception exception)
            {
                ErrorHandler.Handle(exception);
            }
        }
        #endregion

        /// <summary>
        /// Handles the end of a responsible-gaming flow. Any type except "activationMarkting" logs
        /// out an authenticated user. Next it picks the translated title and text for that type and
        /// shows them in a message box. Last it returns to the root page.
        /// </summary>
        public async Task SsoResponsibleGamingExitAsync(string type, string date)
        {
            try
            {
                // in any case, except the one, if user not autheticated, no logout to call
                if (UserContext.Authenticated
                    && !string.Equals(type, "activationMarkting"))
                {
                        await UserContext.ApplyLogoutStateAsync();
                }

                string title;
                string content;

                // Case "def" covers account closure, "activation" a reactivation with a date, and
                // "activationMarkting" an instant reactivation. Any other type is treated as a
                // temporary closure with a date.
                switch (type)
                {
                    case "def":
                        content = _translationService.Get("global", "AccountStatus_CloseAccount").StripTags();
                        title = _translationService.Get("global", "Title_AccountClosure");
                        break;
                    case "activation":
                        // `string.Replace` with a null new value removes the placeholder, so a
                        // null date leaves no "%ReactivationDate%" text behind.
                        content = _translationService.Get("global", "ReactivationConfirmationPopup").Replace("%ReactivationDate%", date).StripTags();
                        title = _translationService.Get("global", "ReactivationTitle");
                        break;
                    case "activationMarkting":
                        content = _translationService.Get("global", "InstantAccountReactivationConfirmed").StripTags();
                        title = _translationService.Get("global", "ReactivationTitle");
                        // Only a Pt user context has restriction flags. For it, both flags are
                        // cleared so the account is no longer restricted. Other contexts only get
                        // the message.
                        var ptUsercontext = UserContext as Domains.Auth.Pt.PtUserContext;
                        if (ptUsercontext != null)
                        {
                            ptUsercontext.IsRestrictedAccess = ptUsercontext.IsRestrictedForMarketingReasons = false;
                        }
                        break;
                    default:
                        content = _translationService.Get("global", "Account_TemporaryClose_Information").Replace("%ReactivationDate%", date).StripTags();
                        title = _translationService.Get("global", "Title_TempClosure");
                        break;
                }

                // The message box service is resolved from the container here rather than
                // injected.
                var serviceMessage = Mvx.Resolve<IMessageBoxService>();
                await serviceMessage.ShowAsync(title, content, "OK");

                this.GoBackToRoot();
            }
            catch (Exception exception)
            {
                ErrorHandler.Handle(exception);
            }
        }
        
        /// <summary>
        /// True only when all five flags match the hidden-button state: no menu, account hidden,
        /// not closable, back hidden, and restricted.
        /// </summary>
        private bool IsHeaderCloseButtonHidden(ShellCustomization current)
        {
            return !current.HasMenu
                   && current.HideAccount
                   && !current.IsClosable
                   && current.HideBack
                   && current.IsRestricted;
        }

        /// <summary>
        /// Hide The close button when the view is displayed
        /// This button is forced visible by the shell because it is considered like a .com restricted account page
        /// </summary>
        public virtual void SsoHideHeaderCloseButton()
        {
            // If the header is already in the hidden-button state, it returns early, so the
            // original customization saved earlier is not overwritten by the hidden one.
            if (IsHeaderCloseButtonHidden(GetHeaderViewModel()?.CurrentShellCustomization)) return;

            // Saves the current customization so `SsoShowHeaderCloseButton` can restore it later.
            _currentShellCustomization = GetHeaderViewModel()?.CurrentShellCustomization;

            ApplyShellCustomization(ShellCustomization.Copy(_currentShellCustomization,
                false, false, true, true, null, true));
        }

        /// <summary>
        /// Show the close button because the web view is now hidden
        /// </summary>
        public virtual void SsoShowHeaderCloseButton()
        {
            // Restores only when a customization was saved and the header is still in the
            // hidden-button state. Otherwise the current header is left alone.
            if (_currentShellCustomization == null || !IsHeaderCloseButtonHidden(GetHeaderViewModel()?.CurrentShellCustomization))
                return;

            ApplyShellCustomization(_currentShellCustomization);
        }

        private void ApplyShellCustomization(ShellCustomization shell)
        {
            // Skipped silently when no header view model could be loaded.
            GetHeaderViewModel()?.ApplyCustomization(shell);
        }

        /// <summary>
        /// Loads the header view model through the MvvmCross view model locator on first use, then
        /// reuses that instance.
        /// </summary>
        private IHeaderViewModel GetHeaderViewModel()
        {
            if (_headerViewModel == null)
            {
                var viewLoader = Mvx.Resolve<IMvxViewModelLocator>();
                // The cast yields null if the loaded object is not an `IHeaderViewModel`. The next
                // call will then try to load it again.
                _headerViewModel = viewLoader.Load(typeof (IHeaderViewModel), null, null) as IHeaderViewModel;
            }

            return _headerViewModel;
        }
    }

    /// <summary>
    /// Carries an error message.
    /// </summary>
    public class AccountParameters
    {
        public string ErrorMessage { get; set; }
    }
}
