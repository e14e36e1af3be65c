using System;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Log;
using MvvmCross.Plugins.File;

namespace Apps.Core.Infrastructure.Data
{
    /// <summary>
    /// API answers kept on disk by key, each fresh for its cache duration. Keys are composed (for
    /// example with the language) before they reach the files.
    /// </summary>
    public abstract class TimestampedDataFileStorage : ITimestampedDataStorage
    {
        private readonly TimestampedFileStorageEngine _engine;
        private readonly ITimestampedDataKeyComposer _keyComposer;

        protected TimestampedDataFileStorage(string name, IMvxFileStore fileStore, ITimestampedDataProvider timestampedDataProvider,
            ITimestampedDataKeyComposer keyComposer, ILogger logger)
        {
            _keyComposer = keyComposer;
            _engine = new TimestampedFileStorageEngine(name, fileStore, TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(10), logger);
            timestampedDataProvider.Register(this);
        }

        public Task InitializeTablesAsync()
        {
            return _engine.GetAsync(string.Empty);
        }

        public async Task<string> GetStoredJsonAsync(string key, CancellationToken cancellationToken)
        {
            var data = await _engine.GetAsync(_keyComposer.ComposeKey(key)).ConfigureAwait(false);
            return data == null || data.NeedsRefresh ? null : data.Json;
        }

        /// <summary>
        /// Gives back the stored value even when it is stale, and keeps it for one more period.
        /// </summary>
        public async Task<string> ResurectStoredJsonAsync(string key, int cacheDurationInMilliSeconds, CancellationToken cancellationToken)
        {
            var data = await _engine.GetAsync(_keyComposer.ComposeKey(key)).ConfigureAwait(false);
            if (data == null) return null;
            await _engine.SetAsync(data.Key, cacheDurationInMilliSeconds, data.Json).ConfigureAwait(false);
            return data.Json;
        }

        public Task StoreJsonAsync(string key, int cacheDurationInMilliSeconds, string json)
        {
            return _engine.SetAsync(_keyComposer.ComposeKey(key), cacheDurationInMilliSeconds, json);
        }

        public Task FlushTableAsync(string key)
        {
            return _engine.DeleteAsync(_keyComposer.ComposeKey(key));
        }

        public Task FlushTablesAsync()
        {
            return _engine.DeleteAllAsync();
        }

        public Task DropTablesAsync()
        {
            return _engine.DeleteAllAsync();
        }
    }
}
