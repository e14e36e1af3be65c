/*
 * Hands the sport side-menu item provider to the shared side-menu service. Both dependencies come
 * in through the constructor, and RegisterToProvider performs the single registration call with
 * them.
 */
using Global.Core.Domains.SideMenu;
using Sport.Apps.Core.Services;

namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
    public class SideMenuConfigurationBootstrapper : ISideMenuConfigurationBootstrapper
    {
        private readonly ISideMenuService _sideMenuService;
        private readonly ISportSideMenuItemProvider _sportSideMenuItemProvider;

        public SideMenuConfigurationBootstrapper(ISideMenuService sideMenuService, ISportSideMenuItemProvider sportSideMenuItemProvider)
        {
            _sideMenuService = sideMenuService;
            _sportSideMenuItemProvider = sportSideMenuItemProvider;
        }

        public void RegisterToProvider()
        {
            _sideMenuService.RegisterProvider(_sportSideMenuItemProvider);
        }
    }
}
