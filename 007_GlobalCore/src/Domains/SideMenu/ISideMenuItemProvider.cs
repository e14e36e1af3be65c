/*
 * One source of side menu items. It reports a SideMenuRefreshMode, builds items for a logged-in or
 * anonymous user with an optional forced refresh, and updates badges from an UpdateSideMenuBadge
 * message.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Events;

namespace Global.Core.Domains.SideMenu
{
    public interface ISideMenuItemProvider
    {
        SideMenuRefreshMode IsHandleDirectRefreshOnly();

        Task<IEnumerable<MenuItemModel>> GetMenuItemsAsync(bool isLoggedIn, CancellationToken cancellationToken, bool forceRefresh = false);
        
        Task UpdateBadgesAsync(UpdateSideMenuBadge message, bool isLoggedIn, CancellationToken cancellationToken);
    }
}
