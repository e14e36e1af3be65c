using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Translations;
using Global.Core.Domains.Translations;
using Global.Core.Infrastructure.Bootstrappers;

namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
    /// <summary>
    /// The app's start-up, run once the IoC is set up: the file plugin, the local stores and the
    /// side-menu and deep-link providers first; then the session (crash recovery and token
    /// handshake), the texts of both universes and the sport data. The background warm-up and the
    /// marketing services go last and are not awaited.
    /// </summary>
    public class Bootstrapper : IBootstrapper
    {
        private readonly IPluginBootstrapper _pluginBootstrapper;
        private readonly IGlobalBootstrapper _globalBootstrapper;
        private readonly ISportBootstrapper _sportBootstrapper;
        private readonly ISideMenuConfigurationBootstrapper _sideMenuConfigurationBootstrapper;
        private readonly IMarketingBootstrapper _marketingBootstrapper;
        private readonly ICrashRecoveryBootstrapper _crashRecoveryBootstrapper;
        private readonly ITranslationService _translationService;
        private readonly IGlobalTranslationsBootstrapper _globalTranslationsBootstrapper;
        private readonly ISportTranslationsBootstrapper _sportTranslationsBootstrapper;

        public Bootstrapper(IPluginBootstrapper pluginBootstrapper, IGlobalBootstrapper globalBootstrapper, ISportBootstrapper sportBootstrapper,
            ISideMenuConfigurationBootstrapper sideMenuConfigurationBootstrapper, IMarketingBootstrapper marketingBootstrapper,
            ICrashRecoveryBootstrapper crashRecoveryBootstrapper, ITranslationService translationService,
            IGlobalTranslationsBootstrapper globalTranslationsBootstrapper, ISportTranslationsBootstrapper sportTranslationsBootstrapper)
        {
            _pluginBootstrapper = pluginBootstrapper;
            _globalBootstrapper = globalBootstrapper;
            _sportBootstrapper = sportBootstrapper;
            _sideMenuConfigurationBootstrapper = sideMenuConfigurationBootstrapper;
            _marketingBootstrapper = marketingBootstrapper;
            _crashRecoveryBootstrapper = crashRecoveryBootstrapper;
            _translationService = translationService;
            _globalTranslationsBootstrapper = globalTranslationsBootstrapper;
            _sportTranslationsBootstrapper = sportTranslationsBootstrapper;
        }

        public async Task Initialize()
        {
            _pluginBootstrapper.Initialize();
            // The providers join before the first wait, while the launcher is being set up: a link it saves is
            // opened by the first screen.
            _globalBootstrapper.RegisterToProvider();
            _sideMenuConfigurationBootstrapper.RegisterToProvider();
            _marketingBootstrapper.RegisterToProviderForDeepLinking();
            await Task.WhenAll(_globalBootstrapper.CreateDatabasesAsync(), _sportBootstrapper.CreateDatabasesAsync()).ConfigureAwait(false);

            _translationService.Initialize(new List<ITranslationBootstrapper> { _globalTranslationsBootstrapper, _sportTranslationsBootstrapper });

            await _crashRecoveryBootstrapper.Initialize().ConfigureAwait(false);
            await _translationService.GetAllTranslationsAsync(CancellationToken.None).ConfigureAwait(false);
            await _sportBootstrapper.InitializeAsync().ConfigureAwait(false);

            _sportBootstrapper.InitializeFireAndForget();
_marketingBootstrapper.InitializePushAndGoogleTagManagerAsync();
        }
    }
}
