/*
 * Loads one universe's texts by invoking the downloader delegate that a subclass stores through
 * ConfigureUniverse, then falls back to the app's built-in JSON for that universe when the
 * download yields null or no entries. LoadAsync depends on ConfigureUniverse having run first,
 * because it reads TranslationDownloader and Universe.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.WebApi;
using Newtonsoft.Json;

namespace Apps.Core.Infrastructure.Translations
{
    /// <summary>
    /// Downloads the texts of one universe. When the download gives nothing, the texts built into
    /// the app for that universe are used.
    /// </summary>
    public abstract class TranslationBootstrapper : ITranslationBootstrapper, IDownloadable<TranslationsDictionary>
    {
        private readonly IDefaultTranslationProvider _defaultTranslationProvider;

        protected readonly IErrorHandler ErrorHandler;

        protected TranslationBootstrapper(IDefaultTranslationProvider defaultTranslationProvider, IErrorHandler errorHandler)
        {
            _defaultTranslationProvider = defaultTranslationProvider;
            ErrorHandler = errorHandler;
        }

        public Universes Universe { get; private set; }

        public TranslationDownloader TranslationDownloader { get; private set; }

        public IHttpRequestDescriptor HttpRequestDescriptor { get; private set; }

        public abstract void Initialize();

        protected abstract Task<TranslationsDictionary> GetTranslations(bool forceRefresh, CancellationToken cancellationToken);

        protected void ConfigureUniverse(Universes universe, TranslationDownloader translationDownloader, IHttpRequestDescriptor httpRequestDescriptor)
        {
            Universe = universe;
            TranslationDownloader = translationDownloader;
            HttpRequestDescriptor = httpRequestDescriptor;
        }

        public async Task<TranslationsDictionary> LoadAsync(bool forceRefresh, CancellationToken cancellationToken)
        {
            // Exceptions thrown by the download sit outside the try below and reach the caller.
            // ConfigureAwait(false) lets the rest of the method run off the caller's context.
            var translations = await TranslationDownloader(forceRefresh, cancellationToken).ConfigureAwait(false);
            if (translations != null && translations.Count > 0) return translations;

            try
            {
                var defaults = _defaultTranslationProvider.Get().DefaultFullTranslations(Universe);
                // If the download returned an empty dictionary and the defaults are empty, that
                // same empty dictionary comes back; a null download with empty defaults returns
                // null.
                return string.IsNullOrEmpty(defaults) ? translations : JsonConvert.DeserializeObject<TranslationsDictionary>(defaults);
            }
            catch (Exception ex)
            {
                // A failure while reading or parsing the defaults is reported, and the download
                // result, null or empty, is returned instead of throwing.
                ErrorHandler.Handle(ex);
                return translations;
            }
        }
    }
}
