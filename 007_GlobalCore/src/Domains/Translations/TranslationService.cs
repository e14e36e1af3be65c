/*
 * Holds translations per universe in memory and serves lookups from them. Initialize records the
 * downloadable bootstrappers by universe name. GetAllTranslationsAsync then starts all their
 * downloads, waits for them, swaps in a new cache of the finished results and publishes a
 * TranslationsReadyMessage. Get and GetDictionary only read the current cache, so before the first
 * successful load every string lookup yields a "##key" placeholder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Translations;
using Apps.Core.Tasks;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains.Translations
{
    public class TranslationService : ITranslationService, IDisposable
    {
        private readonly IMessenger _messenger;
        private readonly IAsyncHelper _asyncHelper;

        private readonly SecureSemaphoreSlim _semaphore = new SecureSemaphoreSlim();

        /// <summary>
        /// Filled only by Initialize, with one downloader per universe name; a later bootstrapper
        /// for the same universe replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, IDownloadable<TranslationsDictionary>> _translationInitialDownloadersByUniverse =
                           new Dictionary<string, IDownloadable<TranslationsDictionary>>();

        /// <summary>
        /// Holds the last task started for each universe. FillTheCacheInMemory reads results from
        /// here, and keys from earlier runs are overwritten rather than cleared.
        /// </summary>
        private Dictionary<string, Task<TranslationsDictionary>> _taskTranslationDownloadersByUniverse =
                    new Dictionary<string, Task<TranslationsDictionary>>();

        /// <summary>
        /// FillTheCacheInMemory replaces this as a whole and never edits it in place, so readers
        /// see either the old set or the new set.
        /// </summary>
        private ConcurrentDictionary<string, TranslationsDictionary> _translationsCacheInMemory =
                    new ConcurrentDictionary<string, TranslationsDictionary>();

        public TranslationService(IMessenger messenger, IAsyncHelper asyncHelper)
        {
            _messenger = messenger;
            _asyncHelper = asyncHelper;
        }

        public void Initialize(List<ITranslationBootstrapper> translationBootstrappers)
        {
            foreach (var bootstrapper in translationBootstrappers)
            {
                // The bootstrapper is initialised before its Universe is read and before it is
                // registered.
                bootstrapper.Initialize();

                if (bootstrapper is IDownloadable<TranslationsDictionary> translationDownloader)
                {
                    var universe = bootstrapper.Universe.GetUniverseStringNameFromEnum();

                    _translationInitialDownloadersByUniverse[universe] = translationDownloader;
                }
            }
        }

        public async Task<bool> GetAllTranslationsAsync(CancellationToken cancellationToken, bool forceRefresh = false)
        {
            try
            {
                // Only one load runs at a time; if the wait returns false, the method reports
                // false without loading.
                if (!await _semaphore.WaitAsync(cancellationToken).ConfigureAwait(false))  // eliminate context switch
                    return false;

                var localTranslationDownloadersByUniverse = new Dictionary<string, Task<TranslationsDictionary>>();

                foreach (var downloader in _translationInitialDownloadersByUniverse)
                {
                    // Downloads get CancellationToken.None, so cancelling the caller's token stops
                    // the waiting below but not the downloads themselves.
                    localTranslationDownloadersByUniverse[downloader.Key] =
                            downloader.Value.LoadAsync(forceRefresh, CancellationToken.None);
                }

                var initialiser = new List<Task>();

                foreach (var translationDownloader in localTranslationDownloadersByUniverse)
                {
                    _taskTranslationDownloadersByUniverse[translationDownloader.Key] = localTranslationDownloadersByUniverse[translationDownloader.Key];
                    initialiser.Add(translationDownloader.Value);
                }

                // FillTheCacheInMemory takes only completed tasks, so anything this wait leaves
                // unfinished is skipped.
                await _asyncHelper.WhenAllWithTimeoutAsync(initialiser, cancellationToken).ConfigureAwait(false);

                FillTheCacheInMemory();

                // Published only after the cache swap, so subscribers that read translations see
                // the new set.
                _messenger.Publish(new TranslationsReadyMessage(this));

                return true;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public string Get(string universe, Enum translationKey)
        {
            var key = translationKey.ToString();

            return Get(universe, key);
        }

        public TranslationsDictionary GetDictionary(Universes universe)
        {
            var key = universe.GetUniverseStringNameFromEnum();

            return GetTranslationsDictionary(key);
        }

        /// <summary>
        /// The universe is lowercased before lookup. For example, Get("Global", "Ok") reads the
        /// "global" entry and gives "##Ok" when that universe or that key is absent.
        /// </summary>
        public string Get(string universe, string translationKey)
        {
            var translationsDictionary = GetTranslationsDictionary(universe.ToLower());

            if (translationsDictionary == null)
                return DefaultTranslation(translationKey);

            return translationsDictionary.TryGetValue(translationKey, out var output) ? output : $"##{translationKey}";
        }

        private TranslationsDictionary GetTranslationsDictionary(string universe)
        {
            _translationsCacheInMemory.TryGetValue(universe, out var translations);

            return translations;
        }

        private static string DefaultTranslation(string translationKey)
        {
            return $"##{translationKey}";
        }

        /// <summary>
        /// Builds a new dictionary from tasks that are already complete, then swaps the field
        /// reference in one step.
        /// </summary>
        private void FillTheCacheInMemory()
        {
            var concurrentDictionary = new ConcurrentDictionary<string, TranslationsDictionary>();

            foreach (var taskTranslationDownloader in _taskTranslationDownloadersByUniverse)
            {
                if (taskTranslationDownloader.Value.IsCompleted)
                {
                    concurrentDictionary[taskTranslationDownloader.Key] = taskTranslationDownloader.Value.Result;
                }
            }

            _translationsCacheInMemory = concurrentDictionary;
        }

        public async Task RefreshTranslationsAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Same as a full load with forceRefresh true; the boolean result is discarded.
            await GetAllTranslationsAsync(cancellationToken, true).ConfigureAwait(false);
        }

        public bool HasLocalTranslations()
        {
            return !_translationsCacheInMemory.IsEmpty;
        }

        public void Dispose()
        {
            _semaphore?.Dispose();
        }
    }
}
