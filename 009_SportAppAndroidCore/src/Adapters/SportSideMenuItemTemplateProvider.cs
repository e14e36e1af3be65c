/*
 * Picks side menu row layouts and view types for menu items whose ProviderId is 2, and returns
 * null for all other items. Enabled items get the full item layout and view type 0, and disabled
 * ones get the label layout and view type 1, matching the two view types declared.
 */
using Global.Core.Domains.SideMenu;
using AppAndroid.Core.Adapters;

namespace Sport.AppAndroid.Core.Adapters
{
    public class SportSideMenuItemTemplateProvider : ISportSideMenuItemTemplateProvider, IItemTemplateProvider
    {
        private static int GetTemplateId(MenuItemModel menuItem)
        {
            if (menuItem == null)
                return Resource.Layout.sport_sidemenu_item_label;

            return menuItem.Enabled ? Resource.Layout.sport_sidemenu_item : Resource.Layout.sport_sidemenu_item_label;
        }

        public int? GetTemplateForItem(object dataContext)
        {
	        // The data context must be a MenuItemModel, or the cast throws.
	        var dataMenuItem = (MenuItemModel)dataContext;
            if(dataMenuItem.ProviderId == 2)
                return GetTemplateId(dataMenuItem);

            return null;
        }

        public int? GetItemViewType(object dataContext)
        {
	        var dataMenuItem = (MenuItemModel)dataContext;

            // View types 0 and 1 must stay below ViewTypeCount.
            if(dataMenuItem.ProviderId == 2)
                return dataMenuItem.Enabled ? 0 : 1;

            return null;
        }

        public int ViewTypeCount
        {
            get { return 2; }
        }
    }
}
