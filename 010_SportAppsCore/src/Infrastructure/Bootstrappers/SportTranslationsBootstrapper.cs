/*
 * Plugs the sport universe into the shared translation bootstrapper. Initialize registers a
 * downloader delegate bound to GetTranslations, together with the descriptor for the translations
 * request. GetTranslations fetches the dictionary through the sport API proxy, passing on the
 * force-refresh flag and the cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Translations;
using Sport.Apps.Core.WebApi;

namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
    public class SportTranslationsBootstrapper :
        TranslationBootstrapper,
        ISportTranslationsBootstrapper
    {
        private readonly ISportApiClientProxy _sportApiClientProxy;

        public SportTranslationsBootstrapper(ISportApiClientProxy sportApiClientProxy, IDefaultTranslationProvider defaultTranslationProvider, IErrorHandler errorHandler)
            : base(defaultTranslationProvider, errorHandler)
        {
            _sportApiClientProxy = sportApiClientProxy;
        }

        public override void Initialize()
        {
            ConfigureUniverse(Universes.sport, new TranslationDownloader(GetTranslations), SportRequestDescriptors.Descriptors[SportRequestIds.Translations]);
        }

        protected override async Task<TranslationsDictionary> GetTranslations(
            bool forceRefresh,
            CancellationToken cancellationToken)
        {
            try
            {
                return await _sportApiClientProxy.GetTranslationsAsync(cancellationToken, forceRefresh).ConfigureAwait(false);
            }
            catch (System.Exception ex)
            {
                ErrorHandler.Handle(ex);
                // A failed download is reported and turned into null instead of an exception, so
                // whatever invokes the downloader must cope with a null dictionary.
                return null;
            }
        }
    }
}
