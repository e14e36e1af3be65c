/*
 * Chooses side-menu templates only for items whose ProviderId is 1 and returns null for every
 * other item; all claimed items share view type 0, which is why ViewTypeCount is 1.
 */
using Global.AppAndroid.Core.Adapters;
using Global.Core.Domains.SideMenu;
using Global.Core.ViewModels.SideMenu;

namespace Global.AppAndroid.Core.Views.SideMenu
{
    public class GlobalSideMenuItemTemplateProvider : IGlobalSideMenuItemTemplateProvider
    {
        public int? GetTemplateForItem(object dataContext)
        {
            // This is a hard cast, so a data context that is not a MenuItemModel throws
            // InvalidCastException.
            var menuItem = (MenuItemModel)dataContext;
            if (menuItem.ProviderId == 1)
                return GetTemplateId(menuItem);
            return null;
        }

        public int ViewTypeCount { get { return 1; } }


        public int? GetItemViewType(object dataContext)
        {
            var menuItem = (MenuItemModel)dataContext;
            if (menuItem.ProviderId == 1)
                return 0;
            return null;
        }

        private static int GetTemplateId(MenuItemModel menuItem)
        {
            // MoreProductMenuItemModel items get the more-products layout, and every other item
            // with ProviderId 1 gets the generic item layout.
            if (menuItem is MoreProductMenuItemModel)
            {
                return Resource.Layout.global_sidemenu_more_products_item;
            }
            return Resource.Layout.global_sidemenu_item;
        }
    }
}
