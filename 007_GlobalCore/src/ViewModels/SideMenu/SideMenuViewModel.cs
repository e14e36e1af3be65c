/*
 * Keeps the side menu's item list in step with login state, badges, refresh requests and language
 * changes. Items come from the side menu service as two separate lists, one per refresh mode. Each
 * handler reloads one or both lists, and every reload merges the two and has the service order
 * them into MenuItems. Messenger subscriptions made in the constructor drive these reloads and are
 * released in Dispose. Taps on the version label are also counted, and the seventh tap opens the
 * version screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Tasks;
using Global.Core.Domains.Auth;
using Global.Core.Domains.SideMenu;
using Global.Core.Domains.Translations;
using Global.Core.Events;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.ViewModels.SideMenu
{
    public class SideMenuViewModel : GlobalViewModelBase
    {
        /// <summary>
        /// Number of taps on the version label needed to open the version screen.
        /// </summary>
        private const int VersionThreshold = 7;
        /// <summary>
        /// Static, so the count is shared by all instances and outlives a single side menu; it goes
        /// back to 0 only when navigation happens.
        /// </summary>
        private static int _clickCounter;
        private readonly IUserContext _userContext;
        private readonly ISideMenuService _sideMenuService;
        private readonly IAppVersionService _appVersionService;
        private readonly IAsyncHelper _asyncHelper;
        private MvxSubscriptionToken _loggedInMenuToken;
        private MvxSubscriptionToken _loggedOutMenuToken;
        private MvxSubscriptionToken _loggedInMenuAfterCrashToken;
        private MvxSubscriptionToken _updateSideMenuToken;
        private MvxSubscriptionToken _sideMenuRefreshRequestedToken;
        private MvxSubscriptionToken _translationsReadyMessage;
        private bool _isNavigating;

        public ICommand SelectMenuItemCommand { get; private set; }
        public ICommand NavigateToVersionCommand { get; private set; }

        /// <summary>
        /// Only SynchronizeMenuItems sets this, and it always assigns a fresh list so bindings see
        /// the change.
        /// </summary>
        public List<MenuItemModel> MenuItems
        {
            get => _menuItems;

            private set => SetProperty(ref _menuItems, value);
        }
        private List<MenuItemModel> _menuItems = new List<MenuItemModel>();

        /// <summary>
        /// Holds the list last loaded in UserContextDrivenRefreshMode; the next field holds the
        /// OnDemandRefreshMode list. SetMenuItemsIfNeeded replaces each one whole, and the two are
        /// merged into MenuItems.
        /// </summary>
        private List<MenuItemModel> _menuItemsDirectRefresh = new List<MenuItemModel>();
        private List<MenuItemModel > _menuItemsNonDirectRefresh = new List<MenuItemModel>();

        public SideMenuViewModel(
            IMessenger messenger,
            IUserContext userContext,
            ISideMenuService sideMenuService,
            IAppVersionService appVersionService,
            IAsyncHelper asyncHelper)
        {
            Messenger = messenger;
            _userContext = userContext;
            _sideMenuService = sideMenuService;
            _appVersionService = appVersionService;
            _asyncHelper = asyncHelper;

            // Each message type gets one handler on the main thread. The tokens are kept so
            // Dispose can unsubscribe them.
            if (_loggedInMenuToken == null)
                _loggedInMenuToken = Messenger.AsyncSubscribeOnMainThread<LoggedIn>(HandleAsync);

            if (_loggedOutMenuToken == null)
                _loggedOutMenuToken = Messenger.AsyncSubscribeOnMainThread<LoggedOut>(HandleAsync);

            if (_loggedInMenuAfterCrashToken == null)
                _loggedInMenuAfterCrashToken = Messenger.AsyncSubscribeOnMainThread<LoggedInAfterCrash>(HandleAsync);

            if (_updateSideMenuToken == null)
                _updateSideMenuToken = Messenger.AsyncSubscribeOnMainThread<UpdateSideMenuBadge>(HandleAsync);

            if (_sideMenuRefreshRequestedToken == null)
                _sideMenuRefreshRequestedToken = Messenger.AsyncSubscribeOnMainThread<RefreshRequest>(HandleAsync);

            if (_translationsReadyMessage == null)
                _translationsReadyMessage = Messenger.AsyncSubscribeOnMainThread<TranslationsReadyMessage>(HandleAsync);

            SelectMenuItemCommand = new Command<MenuItemModel>(SelectMenuItem);
            NavigateToVersionCommand = new Command(NavigateToVersion);
        }

        private async Task HandleAsync(TranslationsReadyMessage arg)
        {
            await OnLanguageChangedAsync();
        }

        private void NavigateToVersion()
        {
            _clickCounter++;

            // Taps one to six return here. Trace: the counter is 6, a tap makes it 7, which is not
            // below 7, so navigation runs and the counter resets to 0.
            if (_clickCounter < VersionThreshold || _isNavigating) return;

            try
            {
                _isNavigating = true;
                // The menu is asked to close before the version screen is shown.
                Messenger.Publish(new CloseSideMenuRequestMessage(this));
                _clickCounter = 0;
                ShowViewModel<VersionViewModel>();
            }
            finally
            {
                _isNavigating = false;
            }
        }

        /// <summary>
        /// Combines the translated versionTitle text, a colon and the commercial version;
        /// OnLanguageChangedAsync raises its change notification.
        /// </summary>
        public string VersionName => $"{TextSource.GetText("versionTitle")} : {_appVersionService.CommercialVersion}";

        protected override Task StartAsync()
        {
            // The first load does not force a refresh.
            return Loading(true, isRefresh: false);
        }

        /// <summary>
        /// A call made while another one is running returns at once instead of waiting, so its
        /// forceRefresh is dropped. Errors go to ErrorHandler rather than to the caller, and the
        /// flag is cleared in every case.
        /// </summary>
        public override async Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
        {
            if (IsLoadingData) return;

            try
            {
                IsLoadingData = true;

                await SetMenuItemsAsync(_userContext.Authenticated, forceRefresh);
            }
            catch (Exception e)
            {
                ErrorHandler.Handle(e);
            }
            finally
            {
                IsLoadingData = false;
            }
        }

        /// <summary>
        /// Loading counts as successful once the view model is no longer busy.
        /// </summary>
        protected override bool IsLoadingSuccess() => !IsBusy;

        private void SelectMenuItem(MenuItemModel menuItem)
        {
            // Null items and items without a command are ignored.
            if (menuItem?.SelectedCommand == null) return;
            // Competition items are given this view model before their command runs.
            if (menuItem is CompetitionMenuItemModel competitionMenuItem) competitionMenuItem.ViewModel = this;
            menuItem.SelectedCommand.Execute();
        }

        /// <summary>
        /// Login and logout force a fresh user-context list only; the on-demand list stays as it
        /// was.
        /// </summary>
        private Task HandleAsync(LoggedIn message)
        {
            return SetMenuItemsAsync(_userContext.Authenticated, SideMenuRefreshMode.UserContextDrivenRefreshMode,true);
        }

        private Task HandleAsync(LoggedOut message)
        {
            return SetMenuItemsAsync(_userContext.Authenticated, SideMenuRefreshMode.UserContextDrivenRefreshMode,true);
        }

        /// <summary>
        /// Refresh requests reload only the on-demand list, without forcing.
        /// </summary>
        private Task HandleAsync(RefreshRequest message)
        {
            return SetMenuItemsAsync(_userContext.Authenticated, SideMenuRefreshMode.OnDemandRefreshMode);
        }

        private Task HandleAsync(UpdateSideMenuBadge message)
        {
            // The badge update and the reload of both lists run as one unit inside ExecuteAsync,
            // and the badge update finishes first.
            return ExecuteAsync(ct => UpdateSideMenuAsync(message, _userContext.Authenticated, ct), false);
        }

        private async Task HandleAsync(LoggedInAfterCrash message)
        {
            // After a crash, the mailbox and ended-bets badge refreshes start together and are
            // awaited through the timeout helper. Both lists are then reloaded with forcing.
            // Logged-in is passed as true instead of being read from the user context.
            Task[] updateBadgeTasks =
                {
                    _sideMenuService.UpdateBadgesAsync(
                        new UpdateSideMenuBadge(this, UpdateSideMenuBadgeTarget.Mailbox, UpdateSideMenuBadgeAction.Refresh),
                        true,
                        CancellationToken.None),
                    _sideMenuService.UpdateBadgesAsync(
                        new UpdateSideMenuBadge(this, UpdateSideMenuBadgeTarget.EndedBets, UpdateSideMenuBadgeAction.Refresh),
                        true,
                        CancellationToken.None)
                };
            await _asyncHelper.WhenAllWithTimeoutAsync(updateBadgeTasks);

            await SetMenuItemsAsync(true, true);
        }

        private async Task UpdateSideMenuAsync(UpdateSideMenuBadge message, bool isLoggedIn, CancellationToken ct)
        {
            await _sideMenuService.UpdateBadgesAsync(message, isLoggedIn, ct);
            await SetMenuItemsAsync(isLoggedIn);
        }

        private async Task SetMenuItemsAsync(bool isAuthenticated, bool forceRefresh = false)
        {
            // The two modes run one after the other, not in parallel, so MenuItems is rebuilt
            // twice. The first rebuild has the new user-context list and the old on-demand one;
            // the second has both new lists.
            await SetMenuItemsAsync(isAuthenticated,
                SideMenuRefreshMode.UserContextDrivenRefreshMode, forceRefresh);
            await SetMenuItemsAsync(isAuthenticated,
                SideMenuRefreshMode.OnDemandRefreshMode, forceRefresh);
        }
       
        private void SynchronizeMenuItems()
        {
            // Union drops items that compare equal across the two lists before the service orders
            // them.
            MenuItems = _sideMenuService.OrderMenu(_menuItemsDirectRefresh.Union(_menuItemsNonDirectRefresh)).ToList();
        }

        private async Task SetMenuItemsAsync(bool isAuthenticated, SideMenuRefreshMode isDirectRefresh, bool forceRefresh = false)
        {
            // The service call runs inside ExecuteAsync, which supplies its cancellation token.
            var menu = await this.ExecuteAsync(
                x => _sideMenuService.GetMenuItemsAsync(isAuthenticated, x, isDirectRefresh , forceRefresh),
                false);

            SetMenuItemsIfNeeded(menu, isDirectRefresh);
        }

        private void SetMenuItemsIfNeeded(IEnumerable<MenuItemModel> menu , SideMenuRefreshMode isDirectRefresh)
        {
            // A null result leaves both lists and MenuItems untouched.
            if (menu == null) return;

            switch (isDirectRefresh)
            {
                case SideMenuRefreshMode.UserContextDrivenRefreshMode:
                    // Only the list for the given mode is replaced; the other list keeps its last
                    // content.
                    _menuItemsDirectRefresh = new List<MenuItemModel>(menu);
                    break;
                case SideMenuRefreshMode.OnDemandRefreshMode:
                    _menuItemsNonDirectRefresh = new List<MenuItemModel>(menu);
                    break;
            }

            SynchronizeMenuItems();
        }

        protected override async Task OnLanguageChangedAsync()
        {
            await base.OnLanguageChangedAsync();
            // The version label reads its title from the texts, as the header's buttons do.
            RaisePropertyChanged(() => VersionName);
            // Only the user-context list is reloaded, with forcing, so its texts follow the new
            // language.
            await SetMenuItemsAsync(_userContext.Authenticated, SideMenuRefreshMode.UserContextDrivenRefreshMode, true);

            // Runs over MenuItems as rebuilt by the reload above, which also includes on-demand
            // items kept from before.
            foreach (var item in MenuItems) item.OnLanguageChanged();
        }

        public override void Dispose()
        {
            // Each subscription is released before the base class disposes.
            if (_loggedInMenuToken != null) Messenger.Unsubscribe<LoggedIn>(_loggedInMenuToken);
            if (_loggedOutMenuToken != null) Messenger.Unsubscribe<LoggedOut>(_loggedOutMenuToken);
            if (_loggedInMenuAfterCrashToken != null) Messenger.Unsubscribe<LoggedInAfterCrash>(_loggedInMenuAfterCrashToken);
            if (_updateSideMenuToken != null) Messenger.Unsubscribe<UpdateSideMenuBadge>(_updateSideMenuToken);
            if (_sideMenuRefreshRequestedToken != null) Messenger.Unsubscribe<RefreshRequest>(_sideMenuRefreshRequestedToken);
            if (_translationsReadyMessage != null) Messenger.Unsubscribe<TranslationsReadyMessage>(_translationsReadyMessage);

            base.Dispose();
        }
    }
}
