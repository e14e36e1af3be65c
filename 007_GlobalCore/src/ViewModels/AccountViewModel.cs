/*
 * Account screen view model. It formats balance, withdrawable and bonus amounts from the user
 * context and refreshes user info when started. It re-formats the amounts whenever a
 * RefreshBalanceBindingMessage arrives on the main thread. Its commands log out, open menu
 * entries, deposit, bonus and withdrawal pages. Withdrawal first runs document and channel checks
 * that may show a popup, a documents screen or a message box instead. CleanUp unsubscribes from
 * the messenger and disposes any disposable dependencies and commands.
 */
using System;
using System.Windows.Input;
using Apps.Core.Enumerations;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Ui;
using Global.Core.Domains.Account.Account;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Auth;
using Global.Core.Events;
using Global.Core.Helpers;
using Global.Core.Infrastructure.StateMachine;
using Command = Apps.Core.Infrastructure.Commands.Command;
using Global.Core.Infrastructure.Ui;
using Global.Core.Translation;
using Global.Core.ViewModels.Documents;
using MvvmCross.Plugins.Messenger;
using System.Threading.Tasks;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Domains.Translations;

namespace Global.Core.ViewModels
{
    public class AccountViewModel : NavigationViewModel, IAccountViewModel
    {
        private readonly IMessenger _messenger;
        private readonly IAuthService _authService;
        private readonly ILoadingBarService _loadingBarService;
        protected readonly IAccountMenuProvider _accountMenuProvider;
        private readonly IConfigurationService _configurationService;
        /// <summary>
        /// Kept so CleanUp can unsubscribe the balance refresh handler.
        /// </summary>
        private MvxSubscriptionToken _balanceChangedToken;
        private IDocumentService _documentService;
        private IApplicationStateMachineService _applicationState;
        private IMessageBoxService _messageBoxService;
        private readonly ITranslationService _translationService;
        private readonly IApplicationService _applicationService;
        /// <summary>
        /// Holds the documents fetched on the latest withdrawal attempt; each attempt overwrites
        /// it.
        /// </summary>
        private UserDocument _userDocument;

        public AccountViewModel(IAuthService authService,
                                IUserContext userContext,
                                ILoadingBarService loadingBarService,
                                IAccountMenuProvider accountMenuProvider,
                                IMessenger messenger,
                                IConfigurationService configurationService,
                                IDocumentService documentService,
                                IApplicationStateMachineService applicationState,
                                IMessageBoxService messageBoxService,
                                ITranslationService translationService,
                                IApplicationService applicationService)
        {
            ShellCustomization = new ShellCustomization(false, false, true, false, false, false, false, () => true, true, false, false, false, false);
            UserContext = userContext;
            _authService = authService;
            _loadingBarService = loadingBarService;
            _accountMenuProvider = accountMenuProvider;
            _configurationService = configurationService;
            _messenger = messenger;
            LogoutCommand = new AsyncCommand(Logout);
            NavigateCommand = new Command<RelativeView>(Navigate);
            NavigateDepositCommand = new Command(NavigateDeposit);
            NavigateWithdrawalCommand = new Command(NavigateWithdrawal);
            // Balance messages are handled on the main thread because the handler sets bound
            // string properties.
            _balanceChangedToken = _messenger.SubscribeOnMainThread<RefreshBalanceBindingMessage>(UpdateBalance);
            NavigateBonusPageCommand = new Command(NavigateBonusPage);
            _documentService = documentService;
            _applicationState = applicationState;
            _messageBoxService = messageBoxService;
            _translationService = translationService;
            _applicationService = applicationService;

            // Amounts are formatted at construction so they show before StartAsync's refresh
            // completes.
            InitAmounts();
        }

        /// <summary>
        /// Treats the French channels (site, mobile site, Android app) as one group.
        /// </summary>
        bool IsFr
        {
            get
            {
                var channelId = _configurationService.GetApplicationConfiguration().ChannelId.GetApplicationId();
                return channelId == ChannelId.EvsavelFr
                       || channelId == ChannelId.EvsavelFrMobile
                       || channelId == ChannelId.EvsavelFrAndroidApp;
            }
        }

        /// <summary>
        /// Restriction and enabled flags are fixed here; derived account view models override them.
        /// </summary>
        public virtual bool IsRestricted
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSuspicious
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsStatusRestricted
        {
            get
            {
                return false;
            }
        }

        public TranslationTuple DepositBtnTuple
        {
            get
            {
                var token = "Native_Deposit";
                return new TranslationTuple("global", token);
            }
        }

        public virtual bool IsEnabled
        {
            get
            {
                return true;
            }
        }

        public TranslationTuple MoreInfosTuple
        {
            get
            {
                // French channels, as reported by the application service, use the
                // Native_-prefixed translation key.
                var token = _applicationService.IsFr ? "Native_accountTechnicalIssue" : "accountTechnicalIssue";
                return new TranslationTuple("global", token);
            }
        }

        public TranslationTuple WithdrawBtnTuple
        {
            get
            {
                var token = "Native_Withdraw";
                return new TranslationTuple("global", token);
            }
        }


        protected void NavigateDeposit()
        {
            ShowViewModel<DepositViewModel>();
        }

        /// <summary>
        /// With no user context the method returns early and keeps the previous strings. Otherwise
        /// each amount is formatted with its currency.
        /// </summary>
        private void InitAmounts()
        {
            if (UserContext == null)
                return;

            Balance = CurrencyExtensions.FormatAmountWithDevise(UserContext.Balance);
            Withdrawable = CurrencyExtensions.FormatAmountWithDevise(UserContext.Withdrawable);
            BonusBalance = CurrencyExtensions.FormatAmountWithDevise(UserContext.Bonusbalance);
        }

        public IUserContext UserContext { get; set; }

        public string UserName
        {
            get { return UserContext.Username; }
        }

        private string _balance;

        public string Balance
        {
            get { return _balance; }
            set { SetProperty(ref _balance, value); }
        }

        private string _withdrawable;

        public string Withdrawable
        {
            get { return _withdrawable; }
            set { SetProperty(ref _withdrawable, value); }
        }

        private string _bonusBalance;

        public string BonusBalance
        {
            get { return _bonusBalance; }
            set { SetProperty(ref _bonusBalance, value); }
        }

        public virtual RelativeView[] RelativeViews
        {
            get
            {
                return _accountMenuProvider.RelativeViews;
            }
        }

        public ICommand LogoutCommand { get; set; }

        public ICommand NavigateCommand { get; set; }

        public virtual ICommand NotAllowedCommand { get; set; }

        public virtual ICommand NavigateDepositCommand { get; set; }

        public virtual void Navigate(RelativeView view)
        {
            ShowViewModel(view.ViewModelType);
        }

        /// <summary>
        /// This refreshes user info only. The displayed amounts change only through InitAmounts, at
        /// construction and on each RefreshBalanceBindingMessage.
        /// </summary>
        protected override Task StartAsync()
        {
            return RefreshBalanceAsync();
        }

        private Task RefreshBalanceAsync()
        {
            return ExecuteAsync(_authService.RefreshUserInfoAsync);
        }

        /// <summary>
        /// GoBackToRoot runs only after the logout call has completed.
        /// </summary>
        private async Task Logout()
        {
            await ExecuteAsync(_authService.LogoutAsync);
            GoBackToRoot();
        }

        private void UpdateBalance(RefreshBalanceBindingMessage message)
        {
            InitAmounts();
        }

        public virtual ICommand NavigateBonusPageCommand { get; set; }

        protected void NavigateBonusPage()
        {
            ShowViewModel<BonusPageViewModel>();
        }

        public virtual bool IsAccountTechnicalIssuesHidden
        {
            get
            {
                return true;
            }
        }

        protected void NavigateWithdrawal()
        {
            TryOpenWithdrawal();
        }

        public virtual ICommand NavigateWithdrawalCommand { get; set; }

        /// <summary>
        /// The checks run in order and the first one that matches ends the method. If the user is
        /// not authenticated, or the documents come back null, nothing happens. Non-activated users
        /// on the PT or FR channels get the withdraw popup. IT users in the first-account or
        /// second-upload document states get the documents screen. A withdrawable amount of zero or
        /// less shows a message box. Example: an activated FR user with Withdrawable 0 sees the
        /// no-balance message; with Withdrawable 50 the withdraw web page opens.
        /// </summary>
        private async void TryOpenWithdrawal()
        {

            if (!UserContext.Authenticated)
                return;

            _userDocument = await ExecuteAsync(_documentService.GetDocumentsAsync);

            if (_userDocument == null)
                return;

            // Non-activated users on other channels fall through to the later checks.
            if (!_userDocument.IsUserActivated)
			{
				if (_applicationService.IsPt || _applicationService.IsFr)
				{
					ShowViewModel<WithdrawPopUpViewModel>();
					return;
				}
			}

            // This applies to IT users whatever their balance, since it runs before the
            // withdrawable check.
            if (_applicationService.IsIt &&
                (_userDocument.State == DocumentsStates.SecondUploadDocuments ||
                 _userDocument.State == DocumentsStates.FirstAccountCreated))
            {
                ShowViewModel<IDocumentsSendViewModel>();
                return;
            }

            if (UserContext.Withdrawable <= 0)
            {
                var title = _translationService.Get("global", "DocumentsInformationLabel");
                var message = _translationService.Get("global", "WithdrawNoBalance");
				// The message box is not awaited; the method returns as soon as it is shown.
				_messageBoxService.ShowAsync(title, message, "OK");
                return;
            }


	        ShowViewModel<WithdrawWebViewModel>();
        }

        public override void CleanUp()
        {
            if (_balanceChangedToken != null)
            {
                // Unsubscribing happens before the messenger is disposed, so the handler is
                // detached while the messenger can still process it.
                _messenger.Unsubscribe<RefreshBalanceBindingMessage>(_balanceChangedToken);
            }

            UserContext.DisposeIfDisposable();
            _authService.DisposeIfDisposable();
            _loadingBarService.DisposeIfDisposable();
            _accountMenuProvider.DisposeIfDisposable();
            _configurationService.DisposeIfDisposable();
            _messenger.DisposeIfDisposable();
            LogoutCommand.DisposeIfDisposable();
            NavigateCommand.DisposeIfDisposable();
            NavigateDepositCommand.DisposeIfDisposable();
            NavigateBonusPageCommand.DisposeIfDisposable();
            _messenger.DisposeIfDisposable();
            ShellCustomization.DisposeIfDisposable();
            base.CleanUp();
        }
    }
}
