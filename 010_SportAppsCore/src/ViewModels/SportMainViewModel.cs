/*
 * Waits for the prerequisite checker to report the app ready when started, and only then shows the
 * header and side-menu view models. The constructor fixes the shell customization once, and
 * nothing in this class changes it afterwards.
 */
using Global.Core.ViewModels;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.ViewModels.SideMenu;

namespace Sport.Apps.Core.ViewModels
{
    public class SportMainViewModel : NavigationViewModel
    {
        #region Inject
        private readonly IPrerequisiteChecker _prerequisiteChecker;
        #endregion

        #region Constructor

        public SportMainViewModel(IPrerequisiteChecker prerequisiteChecker)
        {
            _prerequisiteChecker = prerequisiteChecker;
            ShellCustomization = new ShellCustomization(true, false, false, false, false, false, false, null, false, false, false, false, false);
        }
        #endregion

        public override async void Start()
        {
            await _prerequisiteChecker.EnsureAppIsReadyAsync();
            ShowViewModel<HeaderViewModel>();
            ShowViewModel<SideMenuViewModel>();
        }
    }
}
