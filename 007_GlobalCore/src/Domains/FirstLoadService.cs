using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Global.Core.Infrastructure.Data;

namespace Global.Core.Domains
{
    /// <summary>
    /// Tells a first install or the first launch of a new version from the version kept in the
    /// settings. Data cached by another version is flushed before the new version is kept.
    /// </summary>
    public class FirstLoadService : IFirstLoadService
    {
        private readonly IAppVersionService _appVersionService;
        private readonly IGlobalTimestampedDataStorage _globalTimestampedDataStorage;

        public FirstLoadService(IAppVersionService appVersionService, IGlobalTimestampedDataStorage globalTimestampedDataStorage)
        {
            _appVersionService = appVersionService;
            _globalTimestampedDataStorage = globalTimestampedDataStorage;
        }

        public void Initialize()
        {
            _appVersionService.Initialize();
        }

        public bool IsFirstInstall => _appVersionService.IsFirstInstall;

        public bool IsFirstLaunchAfterUpdate => _appVersionService.IsFirstLaunchAfterUpdate;

        public async Task HandleFirstLaunchAsync()
        {
            if (!IsFirstLaunchAfterUpdate)
                return;

            await _globalTimestampedDataStorage.FlushTablesAsync();
            _appVersionService.SaveCurrentVersion();
        }
    }
}
