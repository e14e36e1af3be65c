/*
 * Lists the available languages and switches the user's language, either through a direct call or
 * through a LanguageMustBeChanged message that the service subscribes to when built. A switch is
 * skipped when the requested model already equals the user's current one. Otherwise, under a
 * semaphore, it flushes timestamped data, posts the new site code to the server, reloads all
 * translations and then applies the language to the user context. The message path ends by
 * publishing LanguageChanged, and Dispose removes the subscription and disposes the semaphore.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Messages;
using Apps.Core.WebApi;
using Cirrious.CrossCore.Core;
using Global.Core.Infrastructure.WebApi;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains.Language {
    public class LanguageService : ILanguageService, IDisposable {
        /// <summary>
        /// Language list endpoint, with a seven-day period converted to milliseconds and the
        /// expected list type.
        /// </summary>
        private static readonly HttpRequestDescriptor LanguagesDescriptor =
            new HttpRequestDescriptor("language", ExtensionTimeConverter.DaysToMilliSeconds(7),
                typeof(List<LanguageModel>));

        private readonly Auth.IUserContext _userContext;
        private readonly IGlobalClientFactory _globalClientFactory;
        private readonly IMessenger _messenger;
        private readonly Translations.ITranslationService _translationService;
        private readonly ITimestampedDataProvider _timestampedData;
        private readonly SecureSemaphoreSlim _semaphore = new SecureSemaphoreSlim();
        private MvxSubscriptionToken _tkLanguageMustBeChanged;

        
        public LanguageService(IGlobalClientFactory globalClientFactory, Auth.IUserContext userContext,
            Translations.ITranslationService translationService, IMessenger messenger,
            ITimestampedDataProvider timestampedData) {
            _globalClientFactory = globalClientFactory;
            _userContext = userContext;
            _translationService = translationService;
            _messenger = messenger;
            _timestampedData = timestampedData;

            // The handler runs on the main thread; the token is kept so Dispose can unsubscribe.
            if (_tkLanguageMustBeChanged == null)
                _tkLanguageMustBeChanged =
                    messenger.AsyncSubscribeOnMainThread<Events.LanguageMustBeChanged>(ChangeLanguageAsync);
        }

        /// <summary>
        /// LanguageChanged is published for any non-null model, even when the switch was skipped
        /// because that language was already current.
        /// </summary>
        private async Task ChangeLanguageAsync(Events.LanguageMustBeChanged languageMustBeChanged) {
            using (
                var cts = new CancellationTokenSource(CancellationTokenParams.DefaultTimeout)) {
                await ChangeLanguageAsync(languageMustBeChanged.LanguageModel, cts.Token);
            }
            if (languageMustBeChanged.LanguageModel != null) {
                _messenger.Publish(new LanguageChanged(this, languageMustBeChanged.LanguageModel.SiteCode,
                    languageMustBeChanged.LanguageModel.LanguageCode));
            }
        }

        public Task<List<LanguageModel>> GetLanguagesAsync(CancellationToken cancellationToken) {
            return _globalClientFactory.CreateCacheClient()
                .GetAsync<List<LanguageModel>>(LanguagesDescriptor, cancellationToken);
        }

        public async Task ChangeLanguageAsync(LanguageModel language, CancellationToken cancellationToken) {
            // A quick check before waiting; it is repeated inside the lock because another switch
            // may have set this language while this call waited.
            if (IsCurrentLanguage(language))
                return;
                
            try {
                if (await _semaphore.WaitAsync(cancellationToken)) {
                    if (IsCurrentLanguage(language))
                        return;
                    // Order: cached data is cleared, the server is told, translations are reloaded
                    // with the flag set to true, and only then does the user context take the new
                    // language.
                    await _timestampedData.FlushAll();
                    await UpdateUserLanguageAsync(language, cancellationToken);
                    await _translationService.GetAllTranslationsAsync(cancellationToken, true);
                    await _userContext.ApplyLanguageStateAsync(language);
                }
            }
            finally {
                // Release runs on every path, including the early return inside the lock.
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Uses the Equals override, so only site and language codes count, ignoring case; with no
        /// user context or language, nothing is current.
        /// </summary>
        bool IsCurrentLanguage(LanguageModel language) {
            if (_userContext?.Language == null)
                return false;
            return Equals(_userContext.Language, language);
        }

        /// <summary>
        /// Only the site code is sent, as part of the URL path.
        /// </summary>
        private Task UpdateUserLanguageAsync(LanguageModel language, CancellationToken cancellationToken) {
            return _globalClientFactory.Create()
                .PostAsync("language/" + language.SiteCode, cancellationToken);
        }

        /// <summary>
        /// The token is set to null after unsubscribing, so a second call skips that step.
        /// </summary>
        public void Dispose() {
            if (_tkLanguageMustBeChanged != null) {
                _messenger.Unsubscribe<Events.LanguageMustBeChanged>(_tkLanguageMustBeChanged);
                _tkLanguageMustBeChanged.DisposeIfDisposable();
                _tkLanguageMustBeChanged = null;
            }
            _semaphore?.Dispose();
        }
    }
}
