/*
 * Side menu provider that reuses the global provider's whole menu, including its caching, badge
 * refresh and command wiring, and then removes the languages entry by its order value before
 * handing the items back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Tasks;
using Global.Core.Domains.Mailbox;
using Global.Core.Events;
using MvvmCross.Plugins.Messenger;


namespace Global.Core.Domains.SideMenu
{
    public class FrGlobalSideMenuItemProvider : GlobalSideMenuItemProvider
    {
        public FrGlobalSideMenuItemProvider(IMailboxService mailboxService, IMessenger messenger, IGetAllAvailableService getAllAvailableService, IConfigurationService configurationService, IErrorHandler errorHandler, IDeviceInfo deviceInfo)
            : base(mailboxService, messenger, getAllAvailableService, configurationService, errorHandler, deviceInfo)
        {
        }

        public override async Task<IEnumerable<MenuItemModel>> GetMenuItemsAsync(bool isLoggedIn, CancellationToken cancellationToken, bool forceRefresh = false)
        {
            // Specifics for France: don't display language menu item => Order = 7
            var baseList = await base.GetMenuItemsAsync(isLoggedIn, cancellationToken, forceRefresh);
            // The filter is lazy and affects only the returned sequence. The languages item stays
            // in the base class's cached list and still receives its command there.
            return baseList.Where(i => i.Order != LanguageItemOrder);
        }
    }
}
