/*
 * Backs the side menu's "other" list. A fixed array pairs each title translation key with a view
 * model type, and NavigateCommand shows the type of whichever entry it is given.
 */
using System.Windows.Input;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Infrastructure.Ui;

namespace Global.Core.ViewModels.SideMenu.Other
{
    public class OtherViewModel : NavigationViewModel
    {
        public ICommand NavigateCommand { get; set; }

        public RelativeView[] RelativeViews { get { return _relativeViews; } }

        /// <summary>
        /// Entries appear in RelativeViews in this order. Adding a screen means adding an entry
        /// with its title key and view model type.
        /// </summary>
        private readonly RelativeView[] _relativeViews = new[]
        {
            new RelativeView("ResponsibleGaming_Title", typeof(ResponsibleGamingViewModel)),
            new RelativeView("faqOthersTitle", typeof(FaqViewModel)),
            new RelativeView("contactUsTitle", typeof(ContactViewModel)),
            new RelativeView("GeneralCondtitions_Title", typeof(TermsAndConditionsViewModel)),
            new RelativeView("About_Title", typeof(AboutViewModel)),
            new RelativeView("PrivateLife_Title", typeof(PrivacyPolicyViewModel))
        };
           

        public OtherViewModel()
        {
            NavigateCommand = new Command<RelativeView>(Navigate);
        }

        private void Navigate(RelativeView view)
        {
            // Only the type is used; the entry's title key plays no part in navigation.
            ShowViewModel(view.ViewModelType);
        }
    }
}
