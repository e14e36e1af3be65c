/*
 * Contracts for choosing side-menu row layouts. Item providers return optional templates and view
 * types for any data context. The side-menu provider accepts registered providers and returns
 * definite values for a MenuItemModel.
 */
using Global.Core.Domains.SideMenu;

namespace AppAndroid.Core.Adapters
{
    public interface IItemTemplateProvider
    {
        int? GetTemplateForItem(object dataContext);
        int ViewTypeCount { get; }
        int? GetItemViewType(object dataContext);
    }

    public interface ISideMenuItemTemplateProvider
    {
        void RegisterProvider(IItemTemplateProvider provider);
        int GetTemplateForItem(MenuItemModel model);
        int ViewTypeCount { get; }
        int GetItemViewType(MenuItemModel model);
    }
}
