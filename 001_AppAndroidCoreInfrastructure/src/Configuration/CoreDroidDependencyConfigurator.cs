using AppAndroid.Core.Infrastructure;
using AppAndroid.Core.Infrastructure.Ui;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Ui;
using Apps.Core.Log;
using Apps.Core.MvvmCross.Plugins.SecureStorage;
using Apps.Core.Tasks;
using Apps.Core.WebApi;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Global.Core.Infrastructure;

namespace AppAndroid.Core.Configuration
{
    /// <summary>
    /// Registers the shared core services and their Android implementations: configuration from
    /// the app's resources, the HTTP stack, connectivity, versions, device, storage. Runs first,
    /// before the global and universe configurators.
    /// </summary>
    public class CoreDroidDependencyConfigurator
    {
        public static void RegisterTypes()
        {
            // One configuration for both interfaces, read once from the resources.
            Mvx.LazyConstructAndRegisterSingleton<IConfigurationService, AndroidConfigurationService>();
            Mvx.LazyConstructAndRegisterSingleton(() => (IMarketingConfigurationService)Mvx.Resolve<IConfigurationService>());

            Mvx.LazyConstructAndRegisterSingleton<ILogger, Logger>();
            Mvx.LazyConstructAndRegisterSingleton<IAsyncHelper, AsyncHelper>();
            Mvx.LazyConstructAndRegisterSingleton<IAppVersionService, DroidAppVersionService>();
            Mvx.LazyConstructAndRegisterSingleton<IDeviceInfo, DroidDeviceInfo>();
            Mvx.LazyConstructAndRegisterSingleton<IHttpHelper, DroidHttpHelper>();

            Mvx.LazyConstructAndRegisterSingleton<IConnectivityWrapper, ConnectivityWrapper>();
            Mvx.LazyConstructAndRegisterSingleton<IPingService, DroidPingService>();
            Mvx.LazyConstructAndRegisterSingleton<INetworkConnectionService, DroidNetworkConnectionService>();

            Mvx.LazyConstructAndRegisterSingleton<IAppDataFolderFileFactory, DroidAppDataFolderFileFactory>();
            Mvx.LazyConstructAndRegisterSingleton<IAppDataManager, AppDataManager>();
            Mvx.LazyConstructAndRegisterSingleton<ITimestampedDataProvider, TimestampedDataProvider>();
            Mvx.LazyConstructAndRegisterSingleton<IMvxProtectedData, DroidProtectedData>();

            Mvx.LazyConstructAndRegisterSingleton<IApplicationService, ApplicationService>();
            Mvx.LazyConstructAndRegisterSingleton<IDeepLinkingService, DeepLinkingService>();
            Mvx.LazyConstructAndRegisterSingleton<IKeyboardService, DroidKeyboardService>();
            Mvx.LazyConstructAndRegisterSingleton<ILoadingBarAdapter, DroidLoadingBarAdapter>();
            Mvx.LazyConstructAndRegisterSingleton<ILoadingBarService, LoadingBarService>();
            Mvx.LazyConstructAndRegisterSingleton<IWebViewLocalStorage, WebViewDictionaryLocalStorage>();
        }

        /// <summary>
        /// The core views need no custom binding targets; the global and universe configurators
        /// add theirs after this.
        /// </summary>
        public static void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }
    }
}
