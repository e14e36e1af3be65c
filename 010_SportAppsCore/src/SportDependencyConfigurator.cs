/*
 * Registers the sport app's services, storages, API proxies, builders, bootstrappers and view
 * models with the MvvmCross IoC container in one static call. Most entries are lazy singletons:
 * the concrete type is built on first resolve, and its constructor dependencies are resolved at
 * that moment. For those, the order of these lines matters little. RegisterType entries give a
 * fresh instance on every resolve, and one entry is constructed immediately. RegisterTypes has to
 * run before anything resolves these interfaces.
 */
using Cirrious.CrossCore;
using Global.Core.Domains.Account;
using Global.Core.Infrastructure;
using Global.Core.ViewModels;
using Apps.Core.Infrastructure.Ui;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Builders.Flat;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Infrastructure.Bootstrappers;
using Sport.Apps.Core.Infrastructure.Data;
using Sport.Apps.Core.Infrastructure.Mvvm;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.ViewModels;
using RealityCheckViewModel = Sport.Apps.Core.ViewModels.RealityCheckViewModel;
using Sport.Apps.Core.ViewModels.Stake.Strategy;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using Sport.Apps.Core.WebApi.BatchRequests;
using Sport.WebApi.Model;

namespace Sport.Apps.Core
{
    public class SportDependencyConfigurator
    {
        public static void RegisterTypes()
        {
            // The volatile and static storages are separate singletons. Each is consumed by the
            // cachable proxy of the same kind, whose constructor asks for that specific storage
            // interface.
            Mvx.LazyConstructAndRegisterSingleton<ISportVolatileTimestampedDataStorage, SportVolatileTimestampedDataFileStorage>();
            Mvx.LazyConstructAndRegisterSingleton<ISportStaticTimestampedDataStorage, SportStaticTimestampedDataFileStorage>();
            Mvx.LazyConstructAndRegisterSingleton<ISportDataRepository, SportDataRepositoryRam>();
            Mvx.LazyConstructAndRegisterSingleton<ISportClientFactory, SportClientFactory>();
            // Both cachable proxies take the client factory registered above plus their matching
            // storage. Resolving either one builds those dependencies lazily on first use.
            Mvx.LazyConstructAndRegisterSingleton<ISportVolatileCachableApiClientProxy, SportVolatileCachableApiClientProxy>();
            Mvx.LazyConstructAndRegisterSingleton<ISportStaticCachableApiClientProxy, SportStaticCachableApiClientProxy>();
            Mvx.LazyConstructAndRegisterSingleton<ICachableApiClientProxySwitcher, SportCachableApiClientProxySwitcher>();
            Mvx.LazyConstructAndRegisterSingleton<ISportBatchRequestApiClient, SportBatchRequestApiClient>();
            Mvx.LazyConstructAndRegisterSingleton<ISportApiClientProxy, SportApiClientProxy>();
            
            Mvx.LazyConstructAndRegisterSingleton<IBettingSlipStore, BettingSlipStore>();
            Mvx.LazyConstructAndRegisterSingleton<ITranslationsService, TranslationsService>();
            Mvx.LazyConstructAndRegisterSingleton<IContentPageService, ContentPageService>();
            Mvx.LazyConstructAndRegisterSingleton<ILiveEventBuilder, LiveEventBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<ISportUserContext, SportUserContext>();
            // Registered per resolve rather than as a singleton, so every resolve of
            // IBettingSlipViewModel yields a new BettingSlipViewModel.
            Mvx.RegisterType<IBettingSlipViewModel, BettingSlipViewModel>();
            Mvx.LazyConstructAndRegisterSingleton<ISportOddsService, SportOddsService>();
            Mvx.LazyConstructAndRegisterSingleton<IBettingSlipConfigurationService, BettingSlipConfigurationService>();
            // The only eager registration. SportDeepLinkProvider is constructed while
            // RegisterTypes runs, so every interface its constructor needs must already be
            // registered when this line executes. Otherwise the construction fails here instead of
            // on first use.
            Mvx.ConstructAndRegisterSingleton<ISportDeepLinkProvider, SportDeepLinkProvider>();
            // The IRegularBettingSlipService entry below resolves this singleton and casts it.
            // BettingSlipService must therefore implement IRegularBettingSlipService, or the first
            // resolve of that interface throws InvalidCastException.
            Mvx.LazyConstructAndRegisterSingleton<IBettingSlipService, BettingSlipService>();
            // The betting slip view model takes the same slip as the views that read IBettingSlipService.
            Mvx.LazyConstructAndRegisterSingleton<IRegularBettingSlipService>(() => (IRegularBettingSlipService)Mvx.Resolve<IBettingSlipService>());
            Mvx.LazyConstructAndRegisterSingleton<IRealityCheckService, RealityCheckService>();
            Mvx.LazyConstructAndRegisterSingleton<IRegularFlatRecapStakeLineBuilder, RegularFlatRecapStakeLineBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IFlatSelectionsHelper, FlatSelectionsHelper>();

            #region Builders

            // Builders are lazy singletons. One shared instance of each is created the first time
            // any consumer resolves it.
            Mvx.LazyConstructAndRegisterSingleton<IMarketsBuilder, MarketsBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IEventMarketBuilder, EventMarketBuilder>();

            // The flat builders have their own interfaces, separate from the non-flat ones above
            // and below. Each interface resolves to its own single instance.
            Mvx.LazyConstructAndRegisterSingleton<IFlatEventMarketBuilder, FlatEventMarketBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IFlatSelectionsBuilder, FlatSelectionsBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IFlatMarketsBuilder, FlatMarketsBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IFlatMarketTypeCategoriesBuilder, FlatMarketTypeCategoriesBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IFlatEventsBuilder, FlatEventsBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IFlatEventsLiveBuilder, FlatEventsLiveBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IFlatCashOutBuilder, FlatCashOutBuilder>();

            Mvx.LazyConstructAndRegisterSingleton<IEventBuilder, EventBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IEventLiveBuilder, EventLiveBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<ILiveBuilder, LiveBuilder>();

            Mvx.LazyConstructAndRegisterSingleton<IDateFilterBuilder, DateFilterBuilder>();

            Mvx.LazyConstructAndRegisterSingleton<IAlertBuilder, AlertBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IHomeBoxesBetBuilder, HomeBoxesBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IHomeCarouselBuilder, HomeCarouselBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<ISportSideMenuItemProvider, SportSideMenuItemProvider>();
            Mvx.LazyConstructAndRegisterSingleton<ISelectionsBuilder, SelectionsBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<ISelectionBettingSlipBuilder, SelectionBettingSlipBuilder>();
            Mvx.LazyConstructAndRegisterSingleton<IMarketTypeCategoryBuilder, MarketTypeCategoryBuilder>();

            #endregion

            Mvx.LazyConstructAndRegisterSingleton<IMainViewModelProvider, SportMainViewModelProvider>();
            #region Bootstrapping

            // Bootstrappers are lazy too. None of them runs or is even constructed until something
            // resolves its interface.
            Mvx.LazyConstructAndRegisterSingleton<IMarketingBootstrapper, MarketingBootstrapper>();
            Mvx.LazyConstructAndRegisterSingleton<ISportBootstrapper, SportBootstrapper>();
            Mvx.LazyConstructAndRegisterSingleton<IPluginBootstrapper, PluginBootstrapper>();
            Mvx.LazyConstructAndRegisterSingleton<ISideMenuConfigurationBootstrapper, SideMenuConfigurationBootstrapper>();
            Mvx.LazyConstructAndRegisterSingleton<ISportTranslationsBootstrapper, SportTranslationsBootstrapper>();
            Mvx.LazyConstructAndRegisterSingleton<ICrashRecoveryBootstrapper, CrashRecoveryBootstrapper>();
            #endregion
            // The full name selects the MvvmCross locator interface. This is the same type App's
            // constructor takes and hands back from CreateDefaultViewModelLocator.
            Mvx.LazyConstructAndRegisterSingleton<Cirrious.MvvmCross.ViewModels.IMvxViewModelLocator, ViewModelLocator>();
            Mvx.LazyConstructAndRegisterSingleton<IViewLifecycleHandler, ViewLifecycleHandler>();

            // The converter is shared. The two selection view model types below are per-resolve,
            // so each resolve gets a separate instance.
            Mvx.LazyConstructAndRegisterSingleton<ISelectionVmConverter, SelectionVmConverter>();  
            Mvx.RegisterType<ISelectionVm, SelectionVm>();
            Mvx.RegisterType<IAppSelectionBettingSlipVm, AppSelectionBettingSlipVm>();

            Mvx.LazyConstructAndRegisterSingleton<IStakeConversionStrategy, CommonStakeConversionStrategy>();
            // The full name here, like the alias at the top, selects the
            // Sport.Apps.Core.ViewModels class. This keeps the reference unambiguous next to the
            // other imported view model namespaces.
            Mvx.LazyConstructAndRegisterSingleton<IRealityCheckViewModel, Sport.Apps.Core.ViewModels.RealityCheckViewModel>();
            Mvx.LazyConstructAndRegisterSingleton<ICashOutBuilder, CashOutBuilder>();
        }
    }
}
