/*
 * Startup screen. StartAsync waits until the prerequisite checker reports the app ready, then on
 * touch devices navigates to the main view model type supplied by IMainViewModelProvider.
 */
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Infrastructure;

namespace Global.Core.ViewModels
{
    public class SplashViewModel : NavigationViewModel
    {
        private readonly IMainViewModelProvider _mainViewModelProvider;
        private readonly IPrerequisiteChecker _prerequisiteChecker;

        public SplashViewModel(IMainViewModelProvider mainViewModelProvider, IPrerequisiteChecker prerequisiteChecker)
        {
            this._mainViewModelProvider = mainViewModelProvider;
            this._prerequisiteChecker = prerequisiteChecker;
        }

        protected override async Task StartAsync()
        {
            await _prerequisiteChecker.EnsureAppIsReadyAsync();

            // On any other device type the splash screen does not navigate on its own.
            if (Apps.Core.Infrastructure.Platforms.Platform.Device == Apps.Core.Infrastructure.Platforms.Device.Touch)
            {
                this.ShowViewModel(_mainViewModelProvider.MainViewModelType);
            }
        }
    }
}
