/*
 * A header row for the cash-out list showing a translated title, a bindable banner URL and a
 * bet-count badge. The badge is visible only when the count is positive. Its command navigates to
 * the cash-out discover screen by asking the MvvmCross view dispatcher for a SportDetailViewModel
 * whose bundle names SportCashoutDiscoverViewModel.
 */
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.ViewModels.CashOut;
using Sport.Business.Enumerations.Translations;

namespace Sport.Apps.Core.Vm.Flat.CashOut
{
    public class AppFlatCashOutTitle : AppFlatLine
    {
        private string _bannerUrl;
        private int _cashOutBetsCount;

        public string BannerUrl
        {
            get { return _bannerUrl; }
            set { SetProperty(ref _bannerUrl, value); }
        }

        public string CashoutBetsTitle { get { return SportMobileTranslationKeys.MyCashoutBets.Translate(); } }

        public int CashOutBetsCount
        {
            get { return _cashOutBetsCount; }
            set
            {
                // Assigns and raises without comparing to the old value, so every set refreshes
                // both the count and its visibility, even when the value is unchanged.
                _cashOutBetsCount = value;
                RaisePropertyChanged(() => CashOutBetsCount);
                RaisePropertyChanged(() => IsCashOutBetsCountVisible);
            }
        }

        public bool IsCashOutBetsCountVisible
        {
            // Zero or a negative count hides the badge.
            get { return _cashOutBetsCount > 0; }
        }

        public ICommand DisplayDiscoverScreenCommand { get; private set; }

        public AppFlatCashOutTitle()
            : base(FlatLineIdSport.CashOutTitle)
        {
            DisplayDiscoverScreenCommand = new MvxCommand(DisplayDiscoverScreen);
        }

        private void DisplayDiscoverScreen()
        {
            // The dispatcher is resolved on each click rather than held by the row.
            var viewDispatcher = Mvx.Resolve<IMvxViewDispatcher>();
            var viewModelNavigationArgs = new SportNavigationArgs
            {
                ViewModelType = typeof(SportCashoutDiscoverViewModel).FullName
            };

            // The navigation args are flattened into a simple property dictionary and sent as the
            // parameter bundle; the two nulls leave the presentation bundle and requester unset.
            viewDispatcher.ShowViewModel(new MvxViewModelRequest<SportDetailViewModel>(new MvxBundle(viewModelNavigationArgs.ToSimplePropertyDictionary()), null, null));
        }
    }
}
