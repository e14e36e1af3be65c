/*
 * Exposes one operation that clears all app data files by handing the call to the injected folder
 * file factory's CleanAllFiles; it keeps no state of its own.
 */
using Apps.Core.Infrastructure;

namespace Global.Core.Infrastructure
{
    public class AppDataManager : IAppDataManager
    {
        private readonly IAppDataFolderFileFactory _appDataFolderFileFactory;

        public AppDataManager(IAppDataFolderFileFactory appDataFolderFileFactory)
        {
            _appDataFolderFileFactory = appDataFolderFileFactory;
        }

        public void CleanThemAll()
        {
            _appDataFolderFileFactory.CleanAllFiles();
        }
    }
}
