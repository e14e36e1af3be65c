/*
 * A side menu coordinator that takes ISideMenuItemProvider registrations and serves items for a
 * login state. Unlike the provider call, its GetMenuItemsAsync also takes a SideMenuRefreshMode.
 * It updates badges from a message and orders a given item sequence synchronously.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Events;

namespace Global.Core.Domains.SideMenu
{
    public interface ISideMenuService
    {
        void RegisterProvider(ISideMenuItemProvider provider);

        Task<IEnumerable<MenuItemModel>> GetMenuItemsAsync(bool isLoggedIn, CancellationToken cancellationToken, SideMenuRefreshMode refreshMode, bool forceRefresh = false);
        
        Task UpdateBadgesAsync(UpdateSideMenuBadge message, bool isLoggedIn, CancellationToken cancellationToken);

	    IEnumerable<MenuItemModel> OrderMenu(IEnumerable<MenuItemModel> unorderedMenu);
	}
}
