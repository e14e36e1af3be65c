/*
 * Backs the app header bar. It decides which buttons and whether the balance are visible from the
 * current ShellCustomization and the user context, formats the balance, and turns taps into
 * navigation or messenger messages. The visibility properties are computed, so the
 * CurrentShellCustomization setter raises notifications for them whenever a screen passes a new
 * customization to ApplyCustomization. Balance refreshes come from StartAsync and from messenger
 * subscriptions made in the constructor. They refresh user info through the auth service, then
 * reformat the balance from the user context. Dispose unsubscribes the tokens it tracks before the
 * base Dispose.
 */
using Apps.Core.Events;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Navigation;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore.Core;
using MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.Events;
using Global.Core.Helpers;
using Global.Core.ViewModels.Auth;
using System;
using System.Threading.Tasks;
using System.Windows.Input;


namespace Global.Core.ViewModels
{
    public class HeaderViewModel : ViewModelBase, IHeaderViewModel
    {
        private readonly IUserContext _userContext;
        private readonly IAuthService _authService;
        private readonly ICurrencyService _currencyService;

        /// <summary>
        /// Tokens kept so Dispose can unsubscribe them by message type. Dispose nulls each one, so
        /// running it again skips that subscription.
        /// </summary>
        private MvxSubscriptionToken _loggedInToken;
        private MvxSubscriptionToken _loggedOutToken;
        private MvxSubscriptionToken _balanceChangedToken;
        private MvxSubscriptionToken _loadingBarVisibility;
        private MvxSubscriptionToken _updateBalanceWhenBetPlaced;
        private MvxSubscriptionToken _bettingSlipPlacedBetMessage;
        private MvxSubscriptionToken _backToHomeRequested;
        private MvxSubscriptionToken _translationsReadyMessage;

        private string _balanceValue;
        private ShellCustomization _currentShellCustomization;

        /// <summary>
        /// Re-entry guard for OpenAccountMenu, cleared in its finally block.
        /// </summary>
        private bool _isNavigating;

        /// <summary>
        /// Stays false until the first TranslationsReadyMessage arrives, which keeps
        /// IsRegisterButtonVisible false until then.
        /// </summary>
        private bool _translationInit = false;

        public HeaderViewModel(IUserContext userContext, IAuthService authService, ICurrencyService currencyService)
        {
            // Used until a screen calls ApplyCustomization. The same values serve as the fallback
            // there when a customization would hide everything.
            _currentShellCustomization = new ShellCustomization(isClosable: false, hasMenu: false, canGoBackInScope: false, isBackToHome: false, isRestricted: false, hideAccount: false, hideShell: false, hasDeferredConfiguration: null, GoBackOnAccountClick: true, clearOnNavigate: false, hideBack: false, isBrandLogoClickable: false, gotoHome: false);
            _userContext = userContext;
            _authService = authService;
            _currencyService = currencyService;

            OpenAccountMenuCommand = new Command(OpenAccountMenu);
            OpenRegistrationCommand = new Command(OpenRegistration);

            OpenHamburgerMenuCommand = new Command(OpenHamburgerMenu);
            BackCommand = new Command(Back);
            CloseCommand = new Command(Close);
            BackToHomePageCommand = new Command(BackToHomePage);

            // Bet placement, explicit balance requests and login force a server refresh.
            // RefreshBalanceBindingMessage and LoggedOut only reformat the balance already in the
            // user context. All handlers run on the main thread, where their property
            // notifications reach bindings.
            _balanceChangedToken = Messenger.SubscribeOnMainThread<RefreshBalanceBindingMessage>(HandleBalanceChanged);
            _updateBalanceWhenBetPlaced = Messenger.AsyncSubscribeOnMainThread<RequestBalanceUpdateMessage>(UpdateBalanceAsync);
            _loggedInToken = Messenger.AsyncSubscribeOnMainThread<LoggedIn>(HandleLoginAsync);
            _loadingBarVisibility = Messenger.SubscribeOnMainThread<BannerDisplay>(HandleBannerDisplay);
            _loggedOutToken = Messenger.SubscribeOnMainThread<LoggedOut>(HandleLogout);
            _backToHomeRequested = Messenger.SubscribeOnMainThread<BackToHomeRequested>(HandleBackToHomeRequested);
            _bettingSlipPlacedBetMessage = Messenger.AsyncSubscribeOnMainThread<BettingSlipPlacedBetMessage>(HandleBettingSlipPlacedBetMessageAsync);
            _translationsReadyMessage = Messenger.AsyncSubscribeOnMainThread<TranslationsReadyMessage>(TranslationsReady);
        }

        /// <summary>
        /// Each block checks for null first, so Dispose can run more than once. The base Dispose
        /// runs last.
        /// </summary>
        public override void Dispose()
        {
            if (_balanceChangedToken != null)
            {
                Messenger.Unsubscribe<RefreshBalanceBindingMessage>(_balanceChangedToken);
                _balanceChangedToken.DisposeIfDisposable();
                _balanceChangedToken = null;
            }

            if (_loggedInToken != null)
            {
                Messenger.Unsubscribe<LoggedIn>(_loggedInToken);
                _loggedInToken.DisposeIfDisposable();
                _loggedInToken = null;
            }

            if (_loggedOutToken != null)
            {
                Messenger.Unsubscribe<LoggedOut>(_loggedOutToken);
                _loggedOutToken.DisposeIfDisposable();
                _loggedOutToken = null;
            }

            if (_updateBalanceWhenBetPlaced != null)
            {
                Messenger.Unsubscribe<RequestBalanceUpdateMessage>(_updateBalanceWhenBetPlaced);
                _updateBalanceWhenBetPlaced.DisposeIfDisposable();
                _updateBalanceWhenBetPlaced = null;
            }

            if (_loadingBarVisibility != null)
            {
                Messenger.Unsubscribe<BannerDisplay>(_loadingBarVisibility);
                _loadingBarVisibility.DisposeIfDisposable();
                _loadingBarVisibility = null;
            }

            if (_backToHomeRequested != null)
            {
                Messenger.Unsubscribe<BackToHomeRequested>(_backToHomeRequested);
                _backToHomeRequested.DisposeIfDisposable();
                _backToHomeRequested = null;
            }

            if (_bettingSlipPlacedBetMessage != null)
            {
                Messenger.Unsubscribe<BettingSlipPlacedBetMessage>(_bettingSlipPlacedBetMessage);
                _bettingSlipPlacedBetMessage.DisposeIfDisposable();
                _bettingSlipPlacedBetMessage = null;
            }

            base.Dispose();
        }

        private void HandleBannerDisplay(BannerDisplay display)
        {
            // The message contents are unused. IsBannerVisible reads HideBanner from the current
            // customization, so only the notification is needed.
            RaisePropertyChanged(() => IsBannerVisible);
        }

        public ICommand BackToHomePageCommand { get; private set; }

        public ICommand BackCommand { get; set; }
        public ICommand CloseCommand { get; set; }

        public ICommand OpenAccountMenuCommand { get; private set; }
        public ICommand OpenRegistrationCommand { get; private set; }
        public ICommand OpenHamburgerMenuCommand { get; private set; }

        /// <summary>
        /// True when none of the six header elements would show. ApplyCustomization uses it to fall
        /// back to the default customization.
        /// </summary>
        public bool IsEverythingHidden => !IsAccountButtonVisible && !IsBackButtonVisible &&
                                          !IsBalanceVisible && !IsCloseButtonVisible && !IsMenuButtonVisible && !IsRegisterButtonVisible;

        public string BalanceValue
        {
            get { return _balanceValue; }
            set
            {
                if (SetProperty(ref _balanceValue, value))
                {
                    RaisePropertyChanged(() => BalanceValue);
                }
            }
        }

        /// <summary>
        /// Needs an authenticated user with a non-null balance, on a screen that does not hide the
        /// account area, is not closable and has a header. For example, a closable screen hides the
        /// balance even when logged in.
        /// </summary>
        public bool IsBalanceVisible => (_userContext.Authenticated && !(_userContext.Balance == null)) &&
            !CurrentShellCustomization.HideAccount && !(CurrentShellCustomization.IsClosable) && !(CurrentShellCustomization.WithoutHeader);

        public bool IsBannerVisible => !CurrentShellCustomization.HideBanner;

        public ShellCustomization CurrentShellCustomization
        {
            get { return _currentShellCustomization; }
            private set
            {
                // A null customization is ignored and the previous one stays in force.
                if (value == null) return;

                _currentShellCustomization = value;

                // None of the derived properties has its own field, so each assignment must
                // re-announce them all for bound views to update.
                RaisePropertyChanged(() => IsShellVisible);
                RaisePropertyChanged(() => IsMenuButtonVisible);
                RaisePropertyChanged(() => IsBackButtonVisible);
                RaisePropertyChanged(() => IsCloseButtonVisible);
                RaisePropertyChanged(() => IsAccountButtonVisible);
                RaisePropertyChanged(() => IsRegisterButtonVisible);
                RaisePropertyChanged(() => IsBalanceVisible);
                RaisePropertyChanged(() => IsBannerVisible);
                RaisePropertyChanged(() => BalanceValue);
                RaisePropertyChanged(() => RegistrationTranslation);
            }
        }

        public bool IsMenuButtonVisible => CurrentShellCustomization.HasMenu && !(CurrentShellCustomization.WithoutHeader);
        /// <summary>
        /// Needs no menu, and either in-scope back or a non-closable screen. For example, with
        /// HasMenu false, IsClosable true and CanGoBackInScope false, back is hidden and the close
        /// button shows instead.
        /// </summary>
        public bool IsBackButtonVisible => !CurrentShellCustomization.HasMenu &&
                                           (CurrentShellCustomization.CanGoBackInScope || !CurrentShellCustomization.IsClosable) && !(CurrentShellCustomization.WithoutHeader) && !CurrentShellCustomization.HideBack;

        public bool IsAccountButtonVisible => !CurrentShellCustomization.HideAccount && !CurrentShellCustomization.IsClosable && !CurrentShellCustomization.WithoutHeader;

        public bool IsCloseButtonVisible => CurrentShellCustomization.IsClosable && !CurrentShellCustomization.WithoutHeader;

        public bool IsShellVisible => !CurrentShellCustomization.HideShell;

        /// <summary>
        /// Shown only to a guest who has never logged in, when the account button is visible and
        /// translations have arrived.
        /// </summary>
        public bool IsRegisterButtonVisible => !_userContext.Authenticated && !_userContext.LoggedAtLeastOneTime && IsAccountButtonVisible && _translationInit;

        protected override Task StartAsync()
        {
            // Forces a server refresh when the header starts, instead of trusting a cached
            // balance.
            return UpdateBalance(forceRefresh: true);
        }

        /// <summary>
        /// For an authenticated user, the server is called when forced or when no balance is
        /// cached. Failures go to ErrorHandler and do not stop the display update. Guests skip the
        /// call, and the display is then rebuilt from whatever balance the context holds.
        /// </summary>
        private async Task UpdateBalance(bool forceRefresh = false)
        {
            if (_userContext.Authenticated)
            {
                if (forceRefresh || !_userContext.Balance.HasValue)
                {
                    try
                    {
                        await ExecuteAsync(x => _authService.RefreshUserInfoAsync(x));
                    }
                    catch (Exception ex)
                    {
                        ErrorHandler.Handle(ex);
                    }
                }
            }
            UpdateBalanceDisplay();
        }

        private void UpdateBalanceDisplay()
        {
            // Empty string when there is no balance, otherwise the amount as formatted by
            // FormatAmountWithDevise.
            BalanceValue = _userContext?.Balance != null ? _userContext.Balance.FormatAmountWithDevise() : string.Empty;

            RaisePropertyChanged(() => BalanceValue);
            // Raised here because authentication or balance may have changed while the
            // customization stayed the same.
            RaisePropertyChanged(() => IsBalanceVisible);
        }

        /// <summary>
        /// A null argument leaves the header untouched.
        /// </summary>
        public void ApplyCustomization(Apps.Core.Infrastructure.Mvvm.ShellCustomization shellCustomization)
        {
            if (shellCustomization == null)
                return;

            CurrentShellCustomization = shellCustomization;

            // An unrestricted screen whose customization would hide every element gets the
            // constructor's default instead. A restricted screen keeps its empty header.
            if (!shellCustomization.IsRestricted && IsEverythingHidden)
            {
                CurrentShellCustomization = new ShellCustomization(
                    isClosable: false, hasMenu: false, canGoBackInScope: false, isBackToHome: false, isRestricted: false, hideAccount: false, hideShell: false, hasDeferredConfiguration: null, GoBackOnAccountClick: true, clearOnNavigate: false, hideBack: false, isBrandLogoClickable: false, gotoHome: false);
            }
        }

        /// <summary>
        /// When GoBackOnAccountClick is set, the account button acts like Close. Otherwise it opens
        /// the account screen for a logged-in user or the login screen for a guest.
        /// </summary>
        private void OpenAccountMenu()
        {
            if (_isNavigating)
                return;

            try
            {
                // The finally block clears the flag on every exit, including the early return and
                // a thrown exception.
                _isNavigating = true;
                if (CurrentShellCustomization.GoBackOnAccountClick)
                {
                    Close();
                    return;
                }

                if (_userContext.Authenticated)
                {
                    ShowViewModel<IAccountViewModel>();
                }
                else
                {
                    ShowViewModel<ILoginViewModel>();
                }
            }
            finally
            {
                _isNavigating = false;
            }
        }

        private void OpenRegistration()
        {
            ShowViewModel<RegisterViewModel>();
        }

        /// <summary>
        /// Also receives the BackToHomeRequested messages this view model publishes itself from
        /// BackToHomePage and Close.
        /// </summary>
        private void HandleBackToHomeRequested(
            BackToHomeRequested backToHomeRequestedMessage)
        {
            if (!CurrentShellCustomization.HasMenu)
            {
                // Only menu-less shells get gotoHome set. The copy goes through the setter, so
                // every visibility notification fires again.
                CurrentShellCustomization = ShellCustomization.Copy(CurrentShellCustomization, gotoHome: true);
            }
        }

        private void BackToHomePage()
        {
            // Logo taps do nothing unless the current customization makes the logo clickable.
            // Otherwise a return home is announced and the presenter is asked to go to the
            // universe root.
            if (!CurrentShellCustomization.IsBrandLogoClickable)
                return;

            Messenger.Publish(new BackToHomeRequested(this));
            ChangePresentation(new BackToUniverseRootPresentationHint(this));
        }

        private void OpenHamburgerMenu()
        {
            GoogleTagManagerService.PushScreenNameEventForFireAndForget("SideMenu");
            // The header does not open the menu itself. It records the screen event and publishes
            // a toggle request for whichever view listens.
            Messenger.Publish(new HamburgerMenuToggleRequested(this));
        }

        private void Back()
        {
            Messenger.Publish(new BackRequested(this));
        }

        private void Close()
        {
            // IsBackToHome sends the user to the root the same way a logo tap does. Otherwise a
            // back request flagged as closing a transaction is published.
            if (CurrentShellCustomization.IsBackToHome)
            {
                Messenger.Publish<BackToHomeRequested>(new BackToHomeRequested(this));
                ChangePresentation(new BackToUniverseRootPresentationHint(this));
            }
            else
                Messenger.Publish(new BackRequested(this, isClosingTransaction: true));
        }

        #region Event handlers

        private Task UpdateBalanceAsync(RequestBalanceUpdateMessage updateMessage)
        {
            return UpdateBalance(forceRefresh: true);
        }

        private Task HandleBettingSlipPlacedBetMessageAsync(BettingSlipPlacedBetMessage arg)
        {
            return UpdateBalance(forceRefresh: true);
        }

        private void HandleBalanceChanged(RefreshBalanceBindingMessage message)
        {
            UpdateBalanceDisplay();
        }

        private async Task HandleLoginAsync(LoggedIn message)
        {
            // Runs before the refresh, so the balance formatted at the end of UpdateBalance is
            // formatted after it.
            _currencyService.ApplyNumberFormatInfo();
            await UpdateBalance(forceRefresh: true);
        }

        private void HandleLogout(LoggedOut x)
        {
            // No server call on logout. The display is rebuilt from the context as it now stands.
            UpdateBalanceDisplay();
        }

        #endregion

        #region "registration btn"

        /// <summary>
        /// Looked up from TextSource on every read. TranslationsReady and the customization setter
        /// re-raise it so bound text refreshes.
        /// </summary>
        public string RegistrationTranslation => TextSource.GetText("Register_Button_Title");

        private async Task TranslationsReady(TranslationsReadyMessage message)
        {
            // The first message also enables the register button. Later messages only refresh its
            // text.
            if (_translationInit == false)
            {
                _translationInit = true;
                RaisePropertyChanged(() => IsRegisterButtonVisible);
            }
                
            RaisePropertyChanged(() => RegistrationTranslation);
        }

        #endregion
    }
}
