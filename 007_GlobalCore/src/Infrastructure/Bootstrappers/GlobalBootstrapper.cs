using System;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Global.Core.Domains;
using Global.Core.Domains.SideMenu;
using Global.Core.Infrastructure.Data;

namespace Global.Core.Infrastructure.Bootstrappers
{
    /// <summary>
    /// Start-up of the global part: its side-menu items join the menu, the idle time for the
    /// automatic logout follows the user's interactions, the reality-check timer waits for the
    /// log-in, the installed version is read and its cache tables are created (flushed on the first
    /// launch of a new version).
    /// </summary>
    public class GlobalBootstrapper : IGlobalBootstrapper
    {
        private readonly ISideMenuService _sideMenuService;
        private readonly IGlobalSideMenuItemProvider _globalSideMenuItemProvider;
        private readonly IAutoLogoutService _autoLogoutService;
        private readonly IGlobalTimestampedDataStorage _globalTimestampedDataStorage;
        private readonly IFirstLoadService _firstLoadService;
        private readonly IErrorHandler _errorHandler;
        private readonly ITimerRealityCheckService _timerRealityCheckService;

        public GlobalBootstrapper(ISideMenuService sideMenuService, IGlobalSideMenuItemProvider globalSideMenuItemProvider, IAutoLogoutService autoLogoutService,
            IGlobalTimestampedDataStorage globalTimestampedDataStorage, IFirstLoadService firstLoadService, IErrorHandler errorHandler,
            ITimerRealityCheckService timerRealityCheckService)
        {
            _sideMenuService = sideMenuService;
            _globalSideMenuItemProvider = globalSideMenuItemProvider;
            _autoLogoutService = autoLogoutService;
            _globalTimestampedDataStorage = globalTimestampedDataStorage;
            _firstLoadService = firstLoadService;
            _errorHandler = errorHandler;
            _timerRealityCheckService = timerRealityCheckService;
        }

        public void RegisterToProvider()
        {
            _sideMenuService.RegisterProvider(_globalSideMenuItemProvider);
            _autoLogoutService.ListenToUserInteractions();
            _timerRealityCheckService.RegisterLoginFireAndForget();
        }

        /// <summary>
        /// Errors are handled and rethrown: start-up stops without its storage.
        /// </summary>
        public async Task CreateDatabasesAsync()
        {
            try
            {
                _firstLoadService.Initialize();
                await _globalTimestampedDataStorage.InitializeTablesAsync().ConfigureAwait(false);
                await _firstLoadService.HandleFirstLaunchAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
                throw;
            }
        }
    }
}
