/*
 * Shows the app's version code and commercial version name, read once from the version service
 * during construction. Tapping the admin command seven times opens the admin screen.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using System.Windows.Input;

namespace Global.Core.ViewModels.SideMenu
{
    public class VersionViewModel : NavigationViewModel
    {
        private const int AdminThreshold = 7;
        /// <summary>
        /// Static, so taps count across all instances; it goes back to 0 when it reaches the
        /// threshold.
        /// </summary>
        private static int _clickCounter;
        public IAppVersionService VersionService { get; set; }

        public VersionViewModel(IAppVersionService versionService)
        {
            VersionService = versionService;
            AdminAccessCommand = new Command(AdminAccessHandler);
            InitVersions();
        }

        private void AdminAccessHandler()
        {
            _clickCounter++;           

            // The test is for equality, not at-least: the counter is 6, a tap makes it 7, which
            // equals the threshold, so it resets and navigates.
            if (_clickCounter == AdminThreshold)
            {
                _clickCounter = 0;
                ShowViewModel<AdminViewModel>();
            }
        }

        private void InitVersions()
        {
            // VersionCode is the current version converted to text; VersionName is the commercial
            // version string.
            VersionCode = VersionService.CurrentVersion.ToString();
            VersionName = VersionService.CommercialVersion;
        }

        public ICommand AdminAccessCommand { get; set; }

        private string _versionName;
        public string VersionName
        {
            get { return _versionName; }
            set { SetProperty(ref _versionName, value); }
        }

        private string _versionCode;
        public string VersionCode
        {
            get { return _versionCode; }
            set { SetProperty(ref _versionCode, value); }
        }
    }
}
