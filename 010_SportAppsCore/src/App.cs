/*
 * Acts as the MvvmCross application object. Initialize picks the first view model by platform, a
 * splash screen on Android and the sport main view elsewhere. It then builds the betting slip
 * store handler through the IoC container. The framework gets the locator passed to the
 * constructor as its view model locator.
 */
using Apps.Core.Infrastructure.Platforms;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Account;
using Global.Core.ViewModels;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.ViewModels;

namespace Sport.Apps.Core
{
    public class App : MvxApplication
    {
        private readonly IMvxViewModelLocator _viewModelLocator;
        private BettingSlipStoreHandler _bettingSlipStoreHandler;

        public App(IMvxViewModelLocator viewModelLocator)
        {
            _viewModelLocator = viewModelLocator;
        }

        public override void Initialize()
        {
            base.Initialize();

            InitialiseStartNavigation();
            _bettingSlipStoreHandler = Mvx.IocConstruct<BettingSlipStoreHandler>();
        }

        private void InitialiseStartNavigation()
        {
            if (Platform.Device == Device.Droid)
            {
                RegisterAppStart<SplashViewModel>();
            }
            else
                RegisterAppStart<SportMainViewModel>();
        }

        /// <summary>
        /// Returns the constructor's locator, so view models come from whatever implementation the
        /// caller supplied rather than a framework-built default.
        /// </summary>
        protected override IMvxViewModelLocator CreateDefaultViewModelLocator()
        {
            return _viewModelLocator;
        }
    }
}
