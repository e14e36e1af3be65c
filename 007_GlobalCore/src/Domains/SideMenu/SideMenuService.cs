/*
 * Merges menu items from the registered providers into one ordered menu. GetMenuItemsAsync queries
 * only the providers whose refresh mode matches the requested one. It waits for them through the
 * async helper's timed wait, flattens the results and sorts them by Order, then SubOrder. Badge
 * updates go to every registered provider, whatever its mode. A provider registered twice is
 * queried twice and contributes its items twice.
 */
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Tasks;
using Global.Core.Events;
using System.Collections.Generic;
using System.Linq;


namespace Global.Core.Domains.SideMenu
{
    public class SideMenuService : ISideMenuService
    {
        private readonly IAsyncHelper _asyncHelper;
        readonly IList<ISideMenuItemProvider> _providers = new List<ISideMenuItemProvider>();
        private readonly MenuItemModelComparer _menuItemModelComparer = new MenuItemModelComparer();

        public SideMenuService(IAsyncHelper asyncHelper)
        {
            _asyncHelper = asyncHelper;
        }

        public void RegisterProvider(ISideMenuItemProvider provider)
        {
            _providers.Add(provider);
        }


        public async Task<IEnumerable<MenuItemModel>> GetMenuItemsAsync(bool isLoggedIn, CancellationToken cancellationToken, SideMenuRefreshMode refreshMode, bool forceRefresh = false)
        {
            var tasks = from x in _providers
                        where x.IsHandleDirectRefreshOnly() == refreshMode
                        select x.GetMenuItemsAsync(isLoggedIn, cancellationToken, forceRefresh);

            var menuItems = await _asyncHelper.WhenAllWithTimeoutAsync(tasks);
            // A null provider result contributes no items.
            var items = menuItems.SelectMany(x => x == null ? Enumerable.Empty<MenuItemModel>() : x.ToList());

            return OrderMenu(items);
        }

		public async Task UpdateBadgesAsync (UpdateSideMenuBadge message, bool isLoggedIn, CancellationToken cancellationToken)
		{
		    var tasks = _providers.Select(x => x.UpdateBadgesAsync(message, isLoggedIn, cancellationToken));
			await _asyncHelper.WhenAllWithTimeoutAsync(tasks);
		}

        public IEnumerable<MenuItemModel> OrderMenu(IEnumerable<MenuItemModel> unorderedMenu)
        {
            // OrderBy is a stable sort, so items with equal Order and SubOrder keep provider
            // registration order. The result is lazy and is sorted when enumerated.
            var sorted = unorderedMenu.OrderBy(x => x, _menuItemModelComparer);
            return sorted;
        }

        private class MenuItemModelComparer : IComparer<MenuItemModel>
        {
            public int Compare(MenuItemModel x, MenuItemModel y)
            {
                // Nulls sort first. Example: Order 5 comes before Order 7, and two items that are
                // both at Order 11 are ranked by SubOrder.
                if (x != y)
                {
                    if (y == null) return 1;
                    if (x == null) return -1;

                    if (x.Order != y.Order) return x.Order > y.Order ? 1 : -1;
                    if (x.SubOrder != y.SubOrder) return x.SubOrder > y.SubOrder ? 1 : -1;
                }
                return 0;
            }
       }
	}
}
