/*
 * GetMenuItemsAsync builds the sport items synchronously from values the sport user context
 * already holds, placing them with fixed Order numbers and SubOrder indexes. It gives each enabled
 * item a command that calls SelectMenuItem. The ended bets item is kept in a field, so
 * UpdateBadgesAsync can change its badge without rebuilding the list. For that reason the badge
 * only updates on screen after a logged-in build. SelectMenuItem asks the side menu to close, then
 * opens the item's target view model through the main-thread dispatcher.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Global.Core.Domains.SideMenu;
using Global.Core.Events;
using Global.Core.Helpers;
using Global.Core.ViewModels.SideMenu;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using Sport.Business.Enumerations.Translations;

namespace Sport.Apps.Core.Services
{
    /// <summary>
    /// Supplies the sport entries of the side menu (provider 2): for a logged-in user the ongoing
    /// and ended bets pages, the cash-out screen and the favourite competitions; for everyone the
    /// top competitions. The bets pages are web pages of the universe web app.
    /// </summary>
    public class SportSideMenuItemProvider : ISportSideMenuItemProvider
    {
        /// <summary>
        /// Stamped on every item built here to tell them apart from other providers' items.
        /// </summary>
        public const int ProviderId = 2;
        /// <summary>
        /// These paths become the third argument of the navigation args that the bets web view
        /// receives.
        /// </summary>
        public const string OngoingBetsPath = "bets/ongoing";
        public const string EndedBetsPath = "bets/ended";

        private readonly ISportUserContext _sportUserContext;
        private readonly ISportApiClientProxy _sportApiClientProxy;
        private readonly IMessenger _messenger;
        private readonly IErrorHandler _errorHandler;
        /// <summary>
        /// Replaced on each logged-in build; UpdateBadgesAsync writes the new count into it.
        /// </summary>
        private MenuItemModel _endedBetsMenuItem;

        public SportSideMenuItemProvider(ISportUserContext sportUserContext, ISportApiClientProxy sportApiClientProxy, IMessenger messenger, IErrorHandler errorHandler)
        {
            _sportUserContext = sportUserContext;
            _sportApiClientProxy = sportApiClientProxy;
            _messenger = messenger;
            _errorHandler = errorHandler;
        }

        /// <summary>
        /// The sport items are read again when the sport user context asks for it (RefreshRequest,
        /// once it has reloaded the side-menu data after a log-in, log-out or favourite change).
        /// </summary>
        public SideMenuRefreshMode IsHandleDirectRefreshOnly()
        {
            return SideMenuRefreshMode.OnDemandRefreshMode;
        }

        /// <summary>
        /// Built from the side-menu data the user context loaded (favourites, top competitions and
        /// the bets counters); the ongoing stake, in cents, is shown as an amount.
        /// </summary>
        public Task<IEnumerable<MenuItemModel>> GetMenuItemsAsync(bool isLoggedIn, CancellationToken cancellationToken, bool forceRefresh = false)
        {
            // Orders used: ongoing bets 1, ended bets 2, cash-out 3, favourites 6 and top
            // competitions 10. Competition items share their title's order and are ranked by a
            // SubOrder starting at 1.
            var items = new List<MenuItemModel>();
            if (isLoggedIn)
            {
                var ongoingStake = _sportUserContext.OngoingStake;
                // The stake is in cents: 1250 becomes 12.50m and is formatted as an amount with
                // its currency. A stake of zero or below gives no badge.
                items.Add(CreateBetsItem(1, MenuItemType.Pendingbets, MenuItemIcon.Pendingbets, SportTranslationKeys.OngoingStakes, OngoingBetsPath,
                    ongoingStake > 0 ? (ongoingStake / 100m).FormatAmountWithDevise() : null));
                // Unlike the ongoing stake, this badge is always set, so "0" is shown too.
                _endedBetsMenuItem = CreateBetsItem(2, MenuItemType.Endedbets, MenuItemIcon.Endedbets, SportTranslationKeys.MenuEndedBets, EndedBetsPath,
                    _sportUserContext.EndedStakesSinceLastVisitCount.ToString(CultureInfo.InvariantCulture));
                items.Add(_endedBetsMenuItem);

                // The cash-out item is added only when cash-out is enabled; its badge is the count
                // of bets eligible for it.
                if (_sportUserContext.IsCashoutEnabled)
                    items.Add(new MenuItemModel<SportCashoutViewModel>
                    {
                        Order = 3,
                        ProviderId = ProviderId,
                        Label = new AppSportTranslationVm(SportMobileTranslationKeys.CashoutLabel),
                        MenuItemIcon = MenuItemIcon.Cashout,
                        MenuItemType = MenuItemType.Cashout,
                        MenuItemDisplay = MenuItemDisplay.LoggedOnly,
                        Badge = _sportUserContext.NumberOfBetsEligibleForCashout.ToString(CultureInfo.InvariantCulture)
                    });

                var favorites = _sportUserContext.Favorites;
                if (favorites != null && favorites.Count > 0)
                {
                    items.Add(new MenuTitleItemModel { Order = 6, ProviderId = ProviderId, Label = new AppSportTranslationVm(SportTranslationKeys.MenuFavorites), MenuItemIcon = MenuItemIcon.Favourites, MenuItemType = MenuItemType.Favourites });
                    // Each favourite's key is the competition id and its value the label. The
                    // index plus 1 gives SubOrder 1 to n in the order the favourites enumerate.
                    items.AddRange(favorites.Select((favorite, index) =>
                        CreateCompetitionItem(6, index + 1, MenuItemType.FavouriteItem, favorite.Key, favorite.Value, MenuItemIcon.None)));
                }
            }

            // A null list counts as empty. Top competitions are added whether or not the user is
            // logged in.
            var topCompetitions = (_sportUserContext.TopCompetitions ?? Enumerable.Empty<Sport.WebApi.Model.TopCompetitionItemVm>()).ToList();
            if (topCompetitions.Any())
            {
                items.Add(new MenuTitleItemModel { Order = 10, ProviderId = ProviderId, Label = new AppSportTranslationVm(SportMobileTranslationKeys.MenuTopCompetitions), MenuItemType = MenuItemType.TopCompetitions });
                items.AddRange(topCompetitions.Select((competition, index) =>
                    CreateCompetitionItem(10, index + 1, MenuItemType.TopCompetitionItem, competition.CompetitionId, competition.Label,
                        AppTopCompetitionVm.MapIconEnumFromApiToMenuItemIcon(competition.Icon))));
            }

            // Only items with Enabled set get a command.
            foreach (var item in items.Where(i => i.Enabled))
            {
                // Each command captures its own item.
                var selected = item;
                item.SelectedCommand = new Command(() => SelectMenuItem(selected));
            }

            // All the data is already in the context, so the result is returned as a completed
            // task.
            return Task.FromResult<IEnumerable<MenuItemModel>>(items);
        }

        /// <summary>
        /// Refreshing the ended bets reads the side-menu data again for the count of bets ended
        /// since the last visit; the other targets are not sport ones.
        /// </summary>
        public async Task UpdateBadgesAsync(UpdateSideMenuBadge message, bool isLoggedIn, CancellationToken cancellationToken)
        {
            // Only an ended-bets refresh for a logged-in user reads anything.
            if (message.Target != UpdateSideMenuBadgeTarget.EndedBets || !isLoggedIn)
                return;

            try
            {
                // A failure goes to HandleSafely and leaves the count and badge unchanged; a null
                // menu also changes nothing.
                var leftMenu = await _sportApiClientProxy.GetLeftMenuAsync(cancellationToken, true);
                if (leftMenu == null)
                    return;

                // The context is updated even when no item exists yet, so the next build shows the
                // same count.
                _sportUserContext.EndedStakesSinceLastVisitCount = leftMenu.EndedStakesSinceLastVisitCount;
                if (_endedBetsMenuItem != null)
                    _endedBetsMenuItem.Badge = leftMenu.EndedStakesSinceLastVisitCount.ToString(CultureInfo.InvariantCulture);
            }
            catch (System.Exception ex)
            {
                _errorHandler.HandleSafely(ex);
            }
        }

        private static MenuItemModel CreateBetsItem(int order, MenuItemType type, MenuItemIcon icon, SportTranslationKeys label, string path, string badge)
        {
            // Bets items open the detail screen with id 0, SportBetsWebViewModel as the inner
            // screen, and the bets page path.
            return new MenuItemModel<SportDetailViewModel>(new SportNavigationArgs(0, typeof(SportBetsWebViewModel).FullName, path))
            {
                Order = order,
                ProviderId = ProviderId,
                Label = new AppSportTranslationVm(label),
                MenuItemIcon = icon,
                MenuItemType = type,
                MenuItemDisplay = MenuItemDisplay.LoggedOnly,
                Badge = badge
            };
        }

        private static MenuItemModel CreateCompetitionItem(int order, int subOrder, MenuItemType type, int competitionId, string label, MenuItemIcon icon)
        {
            // Competition items open the detail screen on the competition screen for that id.
            return new CompetitionMenuItemModel(typeof(SportDetailViewModel), new SportNavigationArgs(competitionId, typeof(SportCompetitionViewModel).FullName))
            {
                Order = order,
                SubOrder = subOrder,
                ProviderId = ProviderId,
                Label = label,
                CompetitionId = competitionId,
                MenuItemIcon = icon,
                MenuItemType = type
            };
        }

        private void SelectMenuItem(MenuItemModel menuItem)
        {
            // The menu is asked to close before the navigation starts.
            _messenger.Publish(new CloseSideMenuRequestMessage(this));

            var parameters = menuItem.NavigationTargetParameters;
            var dispatcher = MvxSingleton<IMvxMainThreadDispatcher>.Instance as IMvxViewDispatcher;
            // The item's Type is the view model to open. Without navigation parameters no bundle
            // is sent, and without a view dispatcher nothing is shown.
            dispatcher?.ShowViewModel(new MvxViewModelRequest(menuItem.Type,
                parameters == null ? null : new MvxBundle(parameters.ToSimplePropertyDictionary()), null, MvxRequestedBy.UserAction));
        }
    }
}
