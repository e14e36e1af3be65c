/*
 * Combines registered item template providers for the side menu. Each query asks the providers in
 * registration order, and the first one that answers decides for that menu item. View types form
 * consecutive ranges, one per provider, whose sizes add up to ViewTypeCount. An item that no
 * provider claims gets template 0 and view type 0.
 */
using System.Collections.Generic;
using System.Linq;
using Global.Core.Domains.SideMenu;
using AppAndroid.Core.Adapters;

namespace Global.AppAndroid.Core.Views.SideMenu
{
    public class SideMenuItemTemplateProvider : ISideMenuItemTemplateProvider
    {
        /// <summary>
        /// Registration order is query order, so an earlier provider wins when two claim the same
        /// item.
        /// </summary>
        private readonly List<IItemTemplateProvider> _providers = new List<IItemTemplateProvider>();

        public void RegisterProvider(IItemTemplateProvider provider)
        {
            _providers.Add(provider);
        }

        public int GetTemplateForItem(MenuItemModel model)
        {
            foreach (var provider in _providers)
            {
                var viewType = provider.GetTemplateForItem(model);
                if (viewType.HasValue)
                    return viewType.Value;
            }

            // Returns 0 when no provider gives a template, including when none is registered.
            return 0;
        }

        public int ViewTypeCount
        {
            // With providers counting 3 and 2, there are 5 view types, numbered 0 to 4.
            get { return _providers.Sum(x => x.ViewTypeCount); }
        }

        public int GetItemViewType(MenuItemModel model)
        {
            var indexShift = 0;
            foreach (var provider in _providers)
            {
                // Providers that don't claim the item shift the index by their count.
                // For example, with counts 3 and 2, an item claimed by the second provider as its type 0 gets 3.
                var viewType = provider.GetItemViewType(model);
                if (viewType == null)
                    indexShift += provider.ViewTypeCount;
                else
                {
                    return indexShift + viewType.Value;
                }
            }

            // An unclaimed item falls back to 0, which is also the first provider's first view
            // type.
            return 0;
        }
    }
}
