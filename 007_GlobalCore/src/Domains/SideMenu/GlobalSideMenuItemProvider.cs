/*
 * Builds and caches this provider's side menu entries: mailbox, promotions, languages, other, and
 * an optional entry listing other mobile apps. GetMenuItemsAsync fills the cached list once, or
 * again when forceRefresh is set. It then refreshes the mailbox badge for logged-in users, rewires
 * every item's selection command and filters the items by login state. UpdateBadgesAsync either
 * shifts the shown mailbox count by a delta or queries it again. Selecting an item publishes a
 * close-menu message, then navigates to the item's view model or opens a store or web app link in
 * the browser.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Global.Core.Domains.Account;
using Global.Core.Domains.Mailbox;
using Global.Core.Domains.Mailbox.Models;
using Global.Core.Events;
using Global.Core.Infrastructure;
using Global.Core.Translation;
using Global.Core.ViewModels;
using Global.Core.ViewModels.SideMenu;
using Global.Core.ViewModels.SideMenu.Other;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.WebBrowser;


namespace Global.Core.Domains.SideMenu
{
	public class GlobalSideMenuItemProvider : IGlobalSideMenuItemProvider
	{
		/// <summary>
		/// SideMenuService queries only the providers whose mode matches the requested one, so this
		/// provider takes part only in user-context-driven refreshes.
		/// </summary>
		public SideMenuRefreshMode IsHandleDirectRefreshOnly()
		{
			return SideMenuRefreshMode.UserContextDrivenRefreshMode;
		}

		private readonly IMessenger _messenger;

		/// <summary>
		/// Stamped on the items this provider creates.
		/// </summary>
		public const int ProviderId = 1;

		private MenuItemModel<MailboxViewModel> _mailboxMenuItem;

		/// <summary>
		/// Cached menu. It is rebuilt only when it is empty or forceRefresh is set, so repeated
		/// calls hand out the same item instances.
		/// </summary>
		List<MenuItemModel> _menuItemViewModels = new List<MenuItemModel>();

        /// <summary>
        /// Null when no other-app link passes the filters. In that case the menu has no
        /// more-products entry.
        /// </summary>
        private MoreProductMenuItemModel _moreProductsMenuItemModel;
        private readonly IMailboxService _mailboxService;
        private readonly IGetAllAvailableService _getAllAvailableService;
	    private readonly IConfigurationService _configurationService;
	    private readonly IErrorHandler _errorHandler;
	    private readonly IDeviceInfo _deviceInfo;

	    /// <summary>
	    /// Order of the languages item. Subclasses filter on this value to hide that entry.
	    /// </summary>
	    protected const int LanguageItemOrder = 7;

		public GlobalSideMenuItemProvider (IMailboxService mailboxService, IMessenger messenger, IGetAllAvailableService getAllAvailableService, IConfigurationService configurationService, IErrorHandler errorHandler, IDeviceInfo deviceInfo)
		{
		    _mailboxService = mailboxService;
		    _messenger = messenger;
		    _getAllAvailableService = getAllAvailableService;
		    _configurationService = configurationService;
		    _errorHandler = errorHandler;
		    _deviceInfo = deviceInfo;
		}


		public virtual async Task<IEnumerable<MenuItemModel>> GetMenuItemsAsync(bool isLoggedIn, CancellationToken cancellationToken, bool forceRefresh = false)
        {
			
           // Recreating the mailbox item on forceRefresh clears its badge until the count is
           // fetched again below.
           if(_mailboxMenuItem == null || forceRefresh)
                InitMailBoxMenuItem ();

            // A null result is not cached as final. A later call fetches the links again because
            // the null check still passes.
            if (_moreProductsMenuItemModel == null || forceRefresh)
               _moreProductsMenuItemModel = await GetMoreProductsMenuItemsAsync(cancellationToken, forceRefresh);
            
            // The new empty list makes the Any check below pass, so the menu is rebuilt with the
            // fresh mailbox and more-products items.
            if (_menuItemViewModels == null || forceRefresh)
                _menuItemViewModels = new List<MenuItemModel>();

            if (!_menuItemViewModels.Any ()) {
				// Orders 4, 5, 7 and 8 are set here, and 11 is set on the more-products entry.
				// SideMenuService sorts by these values across all providers.
				var menu = new List<MenuItemModel> {
					_mailboxMenuItem,
					new MenuItemModel<PromotionsViewModel> {
						Order = 5, 
						ProviderId = ProviderId,
						Label = new TranslationTuple("global", "promotionMenuTitle"),
						MenuItemIcon = MenuItemIcon.Promotions, 
						MenuItemType = MenuItemType.Promotions
					}, 
					new MenuItemModel<LanguagesViewModel>
					{
						Order = 7, 
						ProviderId = ProviderId,
						Label = new TranslationTuple("global", "LanguagesList_Title"),
						MenuItemIcon = MenuItemIcon.Languages,
                        MenuItemDisplay = MenuItemDisplay.AnonymousOnly,
                        MenuItemType = MenuItemType.Languages
					}, 
					new MenuItemModel<OtherViewModel>
					{
						Order = 8, 
						ProviderId = ProviderId,
						Label = new TranslationTuple ("global", "MenuBar_Other"), 
						MenuItemIcon = MenuItemIcon.Others,
                        MenuItemType = MenuItemType.Others
					}
				};


			    if (_moreProductsMenuItemModel != null)
				{
					menu.Add(_moreProductsMenuItemModel);
				}
					
				_menuItemViewModels.AddRange(menu);
			}

			// This branch runs only when the user is logged in, so true is passed. With no delta,
			// the count is fetched from the mailbox service.
			if (isLoggedIn) {
				await UpdateMailboxMenuItemAsync(cancellationToken, true);
			}

		    // Commands are reassigned on every call, not only when the list is rebuilt.
		    foreach (var item in _menuItemViewModels)
		    {
				// Order 11 marks the more-products entry, and the cast depends on no other item
				// using that order. Only its child items get commands, and those open links. The
				// group entry itself is not given a navigation command.
				if (item.Order == 11)
				{
					var menuItem = (MoreProductMenuItemModel)item;

					foreach (var moreProductItem in menuItem.Items)
				{
						// The foreach variable is scoped per iteration, so each closure opens the
						// link of its own child.
						moreProductItem.SelectedCommand = new Command(() =>
					 {
						 SelectMoreProductItem(moreProductItem);
					 });
					}					
				}
				else
				{
					// Each lambda captures its own copy of the item.
					MenuItemModel itemLocal = item;
                    item.SelectedCommand = new Command(() => SelectMenuItem(itemLocal));
				}
		    }
			
            // Always items show in both states, LoggedOnly items only when logged in, and
            // AnonymousOnly items only when logged out. Example: a logged-out user gets
            // promotions, languages, other and, if present, more products, but not the mailbox.
            return _menuItemViewModels.Where(i => i.MenuItemDisplay == MenuItemDisplay.Always || i.MenuItemDisplay == (isLoggedIn ? MenuItemDisplay.LoggedOnly : MenuItemDisplay.AnonymousOnly));
		}

		private void InitMailBoxMenuItem()
		{
			_mailboxMenuItem = new MenuItemModel<MailboxViewModel>{
				Order = 4,
				ProviderId = ProviderId,
				Label = new TranslationTuple ("global", "messageTitle"), 
				MenuItemIcon = MenuItemIcon.Mailbox,
                MenuItemDisplay = MenuItemDisplay.LoggedOnly,
                MenuItemType = MenuItemType.Mailbox
			};
		}


		/// <summary>
		/// Returns null when the service returns null, when no link survives the filter, or when
		/// any step throws. Exceptions go to HandleSafely and are not rethrown.
		/// </summary>
		private async Task<MoreProductMenuItemModel> GetMoreProductsMenuItemsAsync(CancellationToken cancellationToken, bool forceRefresh)
		{
			try
			{
				var availableServices = await _getAllAvailableService.GetAllAvailableAsync(cancellationToken, forceRefresh);

				if (availableServices == null)
					return null;

				var applicationConfiguration = _configurationService.GetApplicationConfiguration();

				// Keeps links whose universe differs from the app's own and that have a store
				// download URL. Enum.Parse throws on an unknown universe code, which reaches the
				// catch below and drops the whole entry.
				var available = availableServices.Links
								   .Where(
									   link =>
										   applicationConfiguration.UniverseId != (int)Enum.Parse(typeof(Universe), link.UniversCode) && !string.IsNullOrEmpty(link.StoreDownloadUrl));

				var mobileAppUniverseLinks = available.ToList();
				if (!mobileAppUniverseLinks.Any())
					return null;

				// The constructor also drops links without a logo URL, so Items can end up empty
				// even though this list is not.
				return new MoreProductMenuItemModel(mobileAppUniverseLinks)
				{
					MenuItemIcon = MenuItemIcon.MoreProduct,
					Order = 11,
					Label = new TranslationTuple("global", "LeftMenu_Universe"),
					ProviderId = 1,
				    MenuItemType = MenuItemType.MoreProduct
				};
			    
			}
			catch (Exception ex)
			{
				_errorHandler.HandleSafely(ex);
			}

			return null;
		}

		/// <summary>
		/// Only mailbox targets are handled. DecAndRefresh lowers the shown count by one, Refresh
		/// queries it again, and any other action does nothing.
		/// </summary>
		public async Task UpdateBadgesAsync (UpdateSideMenuBadge message, bool isLoggedIn, CancellationToken cancellationToken)
		{
			if (message.Target == UpdateSideMenuBadgeTarget.Mailbox) {
				switch (message.Action) {
					case UpdateSideMenuBadgeAction.DecAndRefresh:
						await UpdateMailboxMenuItemAsync (cancellationToken, isLoggedIn, -1);

						break;
					case UpdateSideMenuBadgeAction.Refresh:
						await UpdateMailboxMenuItemAsync (cancellationToken, isLoggedIn);

						break;
				}
			}
		}




		/// <summary>
		/// With a delta and a visible badge, it parses the current text and adds the delta.
		/// Otherwise it fetches the count. Example: badge "3" with delta -1 becomes "2". A result
		/// of 0 is stored as empty text by the Badge setter, which hides the badge.
		/// </summary>
		private async Task UpdateMailboxMenuItemAsync (CancellationToken cancellationToken, bool isLoggedIn, int? delta = null)
		{
            // A logged-out call never creates the item, so it returns below if the item was never
            // built.
            if (isLoggedIn && _mailboxMenuItem == null)
                InitMailBoxMenuItem();

		    if (_mailboxMenuItem == null) 
                return;

			int? badgeMessageCount = null;

			// When no badge is shown, a delta falls through to a full fetch instead of counting
			// down from an empty value.
			if (delta.HasValue && _mailboxMenuItem.HasBadge) {
				int current;

				// If the text does not parse, the count stays null and the badge is left
				// unchanged.
				if (int.TryParse(_mailboxMenuItem.Badge, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out current))
					badgeMessageCount = current + delta;
			}
			else
				badgeMessageCount = await GetMessageCount(cancellationToken);

			if (badgeMessageCount != null)
				_mailboxMenuItem.Badge = badgeMessageCount.Value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Returns the unread count, or null when the result is missing, the count is negative or
		/// the call throws. Exceptions go to the error handler.
		/// </summary>
		private async Task<int?> GetMessageCount (CancellationToken cancellationToken)
		{
			try {
				int? nbrUnreadMessage = null;

				var countResult = await _mailboxService.GetNewMessagesCountAsync(cancellationToken);

				if (countResult != null) {
					if (countResult.NewMessagesCount >= 0)
						nbrUnreadMessage = countResult.NewMessagesCount;
                }

                return nbrUnreadMessage;
			}
			catch (Exception ex) {
				_errorHandler.Handle (ex);
			}

            return null;
		}

        /// <summary>
        /// Opens the store page when the device OS meets the link's minimum version, and the web
        /// app URL otherwise. Nothing opens if no browser task is registered or the chosen URL is
        /// blank. The menu is closed in every case.
        /// </summary>
        private void SelectMoreProductItem(MoreProductItem menuItem)
        {
            CloseSideMenu();

            try
            {
                IMvxWebBrowserTask mvxWebBrowserTask;
                Mvx.TryResolve<IMvxWebBrowserTask>(out mvxWebBrowserTask);
                if (mvxWebBrowserTask == null)
                    return;

                if (IsOsVersionCompatible(menuItem.Link.MinimalOSVersion, _deviceInfo.OSVersion))
                {
                    if (!string.IsNullOrWhiteSpace(menuItem.Link.StoreDownloadUrl))
                        mvxWebBrowserTask.ShowWebPage(menuItem.Link.StoreDownloadUrl);
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(menuItem.Link.WebAppUrl))
                        mvxWebBrowserTask.ShowWebPage(menuItem.Link.WebAppUrl);
                }
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }

        /// <summary>
        /// An empty minimum counts as compatible. Versions compare part by part, so "10.0" is at
        /// least "9.3". If either string cannot be parsed, the check returns false, and selection
        /// falls back to the web app URL.
        /// </summary>
        private bool IsOsVersionCompatible(string minimalOsVersion, string currentVersion)
        {
            if (string.IsNullOrEmpty(minimalOsVersion))
                return true;

            try
            {
                var version = new Version(minimalOsVersion);
                var osVersion = new Version(currentVersion);
                return osVersion >= version;
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
                return false;
            }
        }

        private void CloseSideMenu()
        {
            _messenger.Publish(new CloseSideMenuRequestMessage(this));
        }

        /// <summary>
        /// Shows the item's target view model type with no parameters. If no view dispatcher is
        /// registered, only the menu closes.
        /// </summary>
        private void SelectMenuItem (MenuItemModel menuItem)
		{
			CloseSideMenu();

			try
			{
                IMvxViewDispatcher mvxViewDispatcher;
                Mvx.TryResolve(out mvxViewDispatcher);
                if (mvxViewDispatcher != null)
                    mvxViewDispatcher.ShowViewModel(new MvxViewModelRequest(menuItem.Type, null, null, null));
			}
			catch (Exception ex)
			{
                _errorHandler.Handle(ex);
            }
		}
	}
}
