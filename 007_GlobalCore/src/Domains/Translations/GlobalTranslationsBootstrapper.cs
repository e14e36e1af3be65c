/*
 * Registers the global translation universe with the base bootstrapper and supplies its download
 * routine. That routine fetches the translation dictionary through the caching client, using one
 * shared request descriptor.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Translations;
using Apps.Core.WebApi;
using Global.Core.Domains.Language;
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Translations
{
    public class GlobalTranslationsBootstrapper : TranslationBootstrapper, IGlobalTranslationsBootstrapper
    {
        private readonly IGlobalClientFactory _globalClientFactory;

        public GlobalTranslationsBootstrapper(
            IGlobalClientFactory globalClientFactory,
            IDefaultTranslationProvider defaultTranslationProvider,
            IErrorHandler errorHandler)
            : base(defaultTranslationProvider, errorHandler)
        {
            _globalClientFactory = globalClientFactory;
        }

        /// <summary>
        /// Static and shared by all instances, so the registration in Initialize and each fetch in
        /// GetTranslations pass the same descriptor object.
        /// </summary>
        private static readonly HttpRequestDescriptor GlobalTranslationsDescriptor =
                new HttpRequestDescriptor("translation", ExtensionTimeConverter.HoursToMilliSeconds(1), typeof(List<LanguageModel>));

        public override void Initialize()
        {
            ConfigureUniverse(Universes.@global, GetTranslations, GlobalTranslationsDescriptor);
        }

        /// <summary>
        /// forceRefresh is handed to the cache client. Errors go to the error handler and become a
        /// null result instead of propagating, and ConfigureAwait(false) avoids resuming on the
        /// caller's context.
        /// </summary>
        protected override async Task<TranslationsDictionary> GetTranslations(bool forceRefresh, CancellationToken cancellationToken)
        {
            try
            {
                return await _globalClientFactory.CreateCacheClient().GetAsync<TranslationsDictionary>(GlobalTranslationsDescriptor, cancellationToken, forceRefresh)
                        .ConfigureAwait(false);
            }
            catch (System.Exception ex)
            {
                ErrorHandler.Handle(ex);
            }

            return null;
        }
    }
}
