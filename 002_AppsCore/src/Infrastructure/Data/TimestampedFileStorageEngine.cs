/*
 * Stores string payloads under keys, one file per entry, in a folder derived from the instance
 * name, with an index of Entry records serialised as text in that same folder. Every public method
 * runs on the thread pool through RunAsync, which initialises the engine lazily on first use: it
 * creates the folder, loads the index and starts a periodic timer. Each tick queues files the
 * index does not reference (at most once per durationBetweenDeleteSearch), saves the index if it
 * changed, and deletes one queued file. Errors are logged and swallowed, so a failed read yields
 * null and a failed write completes quietly.
 */
using Apps.Core.Log;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using MvvmCross.Plugins.File;

namespace Apps.Core.Infrastructure.Data
{
    public class TimestampedFileStorageEngine : IDisposable
    {
        private readonly IMvxFileStore _fileStore;
        /// <summary>
        /// Used both as the delay before the first periodic run and as the pause between runs.
        /// </summary>
        private readonly TimeSpan _periodSaveInterval;
        /// <summary>
        /// Minimum gap between two folder scans for unindexed files.
        /// </summary>
        private readonly TimeSpan _durationBetweenDeleteSearch;
        private readonly ILogger _logger;

        /// <summary>
        /// Async callback for the private Timer; the timer awaits it before starting the next
        /// delay, so ticks of one timer never overlap.
        /// </summary>
        private delegate Task TimerCallback(object state);

        #region CachedEntry Class

        /// <summary>
        /// Index record; the whole set is serialised as a list into the index file, so renaming
        /// these properties affects reading index files written earlier.
        /// </summary>
        public class Entry
        {
            public string Key { get; set; }

            public string DownloadedPath { get; set; }

            /// <summary>
            /// Added to WhenDownloadedUtc to form the timestamp passed to TimestampedData: an entry
            /// downloaded at T with 60000 gives T plus one minute.
            /// </summary>
            public int CacheDurationInMilliSeconds { get; set; }

            /// <summary>
            /// Updated on each Get in memory only; it is persisted when a later change marks the
            /// index dirty.
            /// </summary>
            public DateTime WhenLastAccessedUtc { get; set; }

            public DateTime WhenDownloadedUtc { get; set; }
        }

        #endregion CachedEntry Class

        #region Database and Folder

        private const string CacheIndexFileName = "_StorageIndex.txt";
        private readonly string _folder;
        private readonly string _name;

        /// <summary>
        /// The index sits inside the data folder: for name "news" the path combines "newsfolder"
        /// with "newsdb_StorageIndex.txt".
        /// </summary>
        private string IndexFilePath => _fileStore.PathCombine(_folder, _name + CacheIndexFileName);

        #endregion Database and Folder

        /// <summary>
        /// Paths waiting for deletion, filled by scans and DeleteAll and drained one per tick;
        /// repeated scans can add the same path more than once.
        /// </summary>
        private readonly ConcurrentBag<string> _toDeleteFiles = new ConcurrentBag<string>();
        /// <summary>
        /// Not readonly, because Initialize replaces it with the loaded index.
        /// </summary>
        private ConcurrentDictionary<string, Entry> _entriesByKey = new ConcurrentDictionary<string, Entry>();
        /// <summary>
        /// Guards initialisation only; reads and writes of entries rely on the concurrent
        /// collections.
        /// </summary>
        private readonly object _storageLock = new object();
        private readonly string _logKey;
        private Timer _periodicTaskTimer;
        /// <summary>
        /// Resolves the serializer from Mvx once; after a failed attempt it returns null without
        /// retrying, and index load and save then do nothing.
        /// </summary>
        protected IMvxTextSerializer TextConvert
        {
            get
            {
                if (_textConvert != null)
                    return _textConvert;

                if (_textConvertTried)
                    return null;

                _textConvertTried = true;
                if (!Mvx.TryResolve(out _textConvert))
                    Mvx.Warning("FileStorage will not be available - no text serializer available");

                return _textConvert;
            }
        }
        private IMvxTextSerializer _textConvert;
        private bool _textConvertTried;
        /// <summary>
        /// Set by SetInternal and DeleteAll; cleared just before a save attempt.
        /// </summary>
        private bool _indexNeedsSaving;
        private bool _isInitialized;

        /// <summary>
        /// MinValue makes the first scan, run during Initialize, go ahead regardless of the
        /// interval.
        /// </summary>
        private DateTime _lastQueueUnindexedFiles = DateTime.MinValue;

        public TimestampedFileStorageEngine(string name, IMvxFileStore fileStore, TimeSpan periodSaveInterval,
            TimeSpan durationBetweenDeleteSearch, ILogger logger)
        {
            _periodSaveInterval = periodSaveInterval;
            _durationBetweenDeleteSearch = durationBetweenDeleteSearch;
            _logger = logger;
            _fileStore = fileStore;
            // The suffixes keep the index name and the folder name apart: "news" gives "newsdb"
            // and "newsfolder".
            _name = name + "db";
            _folder = name + "folder";
            _logKey = "FileStorage:" + name + ": ";
        }

        /// <summary>
        /// Double-checked: the unlocked read skips the lock once initialised, and the second check
        /// stops two threads that both read false from initialising twice.
        /// </summary>
        private void EnsureInitialized()
        {
            if (_isInitialized) return;

            lock (_storageLock)
            {
                if (_isInitialized)
                    return;

                // Initialize catches its own exceptions; on failure _isInitialized stays false, so
                // the next operation tries again.
                Initialize();
            }
        }

        private void Initialize()
        {
            try
            {
                EnsureCacheFolderExists();

                // Must come before the scan, which treats every file missing from the index as
                // unneeded.
                _entriesByKey = LoadIndexEntries();

                QueueUnindexedFilesForDelete();

                // Loading the index does not count as a change that needs saving.
                _indexNeedsSaving = false;
                // The timer is created only after the index has loaded, and it first ticks one
                // interval later.
                _periodicTaskTimer = new Timer(_ => DoPeriodicTasksAsync(), null, _periodSaveInterval,
                    _periodSaveInterval);

                _isInitialized = true;
            }
            catch (Exception e)
            {
                _logger.LogError(e);
            }
        }

        private void EnsureCacheFolderExists()
        {
            _fileStore.EnsureFolderExists(_folder);
        }

        private ConcurrentDictionary<string, Entry> LoadIndexEntries()
        {
            try
            {
                string text;

                // A missing index file, or any read or deserialisation error, leads to an empty
                // index.
                if (_fileStore.TryReadTextFile(IndexFilePath, out text))
                {
                    var literalDictionaryCreationService = TextConvert;
                    if (literalDictionaryCreationService == null)
                        return new ConcurrentDictionary<string, Entry>();

                    var entries = literalDictionaryCreationService.DeserializeObject<List<Entry>>(text);
                    // ToDictionary throws on duplicate keys; the catch block then yields an empty
                    // index.
                    return new ConcurrentDictionary<string, Entry>(
                        entries.ToDictionary(x => x.Key, x => x));
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                MvxTrace.Warning("{0}Failed to read cache index {1} - reason {2}", _logKey, _folder,
                    ex.ToLongString());
            }

            return new ConcurrentDictionary<string, Entry>();
        }

        /// <summary>
        /// Going through RunAsync means a tick also initialises if needed and never faults.
        /// </summary>
        private Task DoPeriodicTasksAsync()
        {
            return RunAsync(DoPeriodicTasks);
        }

        private void DoPeriodicTasks()
        {
            try
            {
                // The order is scan, save, then delete a single file, so a long queue drains one
                // file per interval.
                QueueUnindexedFilesForDelete();
                SaveIndexIfDirty();
                DeleteNextUnneededFile();
            }
            catch (Exception exception)
            {
                _logger.LogError(exception);
                MvxTrace.Error("{0}Failed DoPeriodicTasks reason {1}", _logKey, exception.ToLongString());
            }
        }

        private void QueueUnindexedFilesForDelete()
        {
            // Uses local time; with a one-hour gap, a call made thirty minutes after the last scan
            // returns here.
            if ((DateTime.Now - _lastQueueUnindexedFiles) < _durationBetweenDeleteSearch)
                return;

            _lastQueueUnindexedFiles = DateTime.Now;
            var fileNames = _fileStore.GetFilesIn(_folder);
            var entries = new Dictionary<string, Entry>();
            foreach (var keyValuePair in _entriesByKey)
            {
                // Entries are keyed by the native form of their stored path, so a listed file
                // counts as indexed only if its name matches that form.
                entries[_fileStore.NativePath(keyValuePair.Value.DownloadedPath)] = keyValuePair.Value;
            }
            foreach (var fileName in fileNames)
            {
                // The index file lives in the same folder and is excluded by its suffix.
                if (!entries.ContainsKey(fileName) && !fileName.EndsWith(CacheIndexFileName))
                {
                    _toDeleteFiles.Add(fileName);
                }
            }
        }

        /// <summary>
        /// Takes one queued path: a failed delete re-queues it for a later tick, and a path that no
        /// longer exists is logged and dropped.
        /// </summary>
        private void DeleteNextUnneededFile()
        {
            string fileToBeDeleted;
            if (!_toDeleteFiles.TryTake(out fileToBeDeleted))
                return;

            // Only the bare file name is used, in the log messages.
            var nativePath = Path.GetFileName(fileToBeDeleted);
            try
            {
                if (_fileStore.Exists(fileToBeDeleted))
                {
                    try
                    {
                        _fileStore.DeleteFile(fileToBeDeleted);
                    }
                    catch (Exception)
                    {
                        Logger.LogError($"{_logKey}DeleteNextUnneededFile {nativePath} can not delete file, will try again later");
                        _toDeleteFiles.Add(fileToBeDeleted);
                    }
                }
                else
                {
                    Logger.LogError($"{_logKey}DeleteNextUnneededFile {nativePath} file does not exist");
                }
            }
            catch (Exception exception)
            {
                _logger.LogError(exception);
            }
        }

        private void SaveIndexIfDirty()
        {
            if (!_indexNeedsSaving)
                return;

            // The snapshot is taken and the flag cleared before writing, so a Set that races the
            // save marks the index dirty again for the next tick; a failed write is only logged.
            var entriesToSave = _entriesByKey.Values.ToList();
            _indexNeedsSaving = false;
            try
            {
                var literalDictionaryCreationService = TextConvert;
                if (literalDictionaryCreationService == null)
                    return;

                var json = literalDictionaryCreationService.SerializeObject(entriesToSave);
                _fileStore.WriteFile(IndexFilePath, json);
            }
            catch (Exception ex)
            {
                Logger.LogError($"{_logKey}Failed to save cache index {_folder} - reason {ex.ToLongString()}");
            }
        }

        /// <summary>
        /// Yields null for an unknown key, for an entry whose file is gone (which is also dropped),
        /// and on any error.
        /// </summary>
        public Task<TimestampedData> GetAsync(string key)
        {
            return RunAsync(() => Get(key));
        }

        private TimestampedData Get(string key)
        {
            Entry entry;
            if (_entriesByKey.TryGetValue(key, out entry))
            {
                // Delete removes the file but keeps the entry, so the entry is dropped here on the
                // next lookup.
                if (!_fileStore.Exists(entry.DownloadedPath))
                {
                    _entriesByKey.TryRemove(key, out entry);
                }
                else
                {
                    // Changed on the shared Entry without marking the index dirty.
                    entry.WhenLastAccessedUtc = DateTime.UtcNow;
                    using (var sr = new StreamReader(_fileStore.OpenRead(entry.DownloadedPath)))
                    {
                        return new TimestampedData(key,
                            entry.WhenDownloadedUtc.AddMilliseconds(entry.CacheDurationInMilliSeconds),
                            sr.ReadToEnd());
                    }
                }
            }
            return null;
        }

        public Task SetAsync(string key, int cacheDurationInMilliSeconds, string json)
        {
            return RunAsync(() => SetInternal(key, cacheDurationInMilliSeconds, json));
        }

        private void SetInternal(string key, int cacheDurationInMilliSeconds,
            string json)
        {
            // Each Set writes a new file named by a fresh GUID in "N" form instead of overwriting;
            // the key's previous file leaves the index and is queued by a later scan.
            var pathForDownload = _fileStore.PathCombine(_folder, Guid.NewGuid().ToString("N"));
            var utcNow = DateTime.UtcNow;
            var de = new Entry
            {
                DownloadedPath = pathForDownload,
                Key = key,
                WhenDownloadedUtc = utcNow,
                WhenLastAccessedUtc = utcNow,
                CacheDurationInMilliSeconds = cacheDurationInMilliSeconds,
            };
            // The file is written before the index points at the new path, so a read never sees
            // the new entry without its file.
            _fileStore.WriteFile(pathForDownload, json);
            // Replaces any earlier entry for the same key; the file is already written, so a
            // reader never finds this entry before its file exists.
            _entriesByKey[key] = de;
            _indexNeedsSaving = true;
        }

        public Task DeleteAsync(string key)
        {
            return RunAsync(() => Delete(key));
        }

        /// <summary>
        /// If the file exists, only its deletion is started and the entry remains until a later Get
        /// finds the file missing; if the file is already gone, the entry is removed here.
        /// </summary>
        private void Delete(string key)
        {
            Entry diskEntry;
            if (_entriesByKey.TryGetValue(key, out diskEntry))
            {
                if (!_fileStore.Exists(diskEntry.DownloadedPath))
                {
                    _entriesByKey.TryRemove(key, out diskEntry);
                }
                else
                {
                    // Not awaited, so DeleteAsync can complete before the file is gone.
                    RunSafelyFireAndForget(() => _fileStore.DeleteFile(diskEntry.DownloadedPath));
                }
            }
        }

        public Task DeleteAllAsync()
        {
            return RunAsync(DeleteAll);
        }

        /// <summary>
        /// Clears the index entries and queues every file in the folder, except index files, for
        /// deletion.
        /// </summary>
        private void DeleteAll()
        {
            var fileNames = _fileStore.GetFilesIn(_folder);
            foreach (var fileName in fileNames)
            {
                if (!fileName.EndsWith(CacheIndexFileName))
                    _toDeleteFiles.Add(fileName);
            }
            // The cleared index makes every Get return null at once, while the queued files
            // disappear one per tick.
            _entriesByKey.Clear();
            _indexNeedsSaving = true;
        }

        /// <summary>
        /// Shared wrapper for the public operations: it runs on the thread pool, initialises first,
        /// logs a failure twice (the exception, then key-prefixed text) and returns default(T),
        /// which is null for TimestampedData.
        /// </summary>
        private Task<T> RunAsync<T>(Func<T> func)
        {
            return Task.Run(() =>
            {
                try
                {
                    EnsureInitialized();
                    return func();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex);
                    _logger.LogError($"{_logKey} {ex.ToLongString()}");
                }

                return default(T);
            });
        }

        /// <summary>
        /// The returned task never faults, so callers cannot tell a failed Set or Delete from a
        /// successful one.
        /// </summary>
        private Task RunAsync(Action action)
        {
            return Task.Run(() =>
            {
                try
                {
                    EnsureInitialized();
                    action();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex);
                    _logger.LogError($"{_logKey} {ex.ToLongString()}");
                }
            });
        }       

        /// <summary>
        /// The task is not returned; exceptions go only to the static Logger.
        /// </summary>
        private static void RunSafelyFireAndForget(Action action)
        {
            Task.Run(() =>
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Minimal periodic timer built on a CancellationTokenSource; Dispose cancels the token,
        /// and the loop checks it before each callback.
        /// </summary>
        private sealed class Timer : CancellationTokenSource, IDisposable
        {
            public Timer(TimerCallback callback, object state, TimeSpan dueTime, TimeSpan period)
            {
                // If cancelled before dueTime, the first delay ends cancelled and
                // OnlyOnRanToCompletion keeps the loop from starting.
                Task.Delay(dueTime, Token).ContinueWith(async (t, s) =>
                {
                    var tuple = (Tuple<TimerCallback, object>)s;

                    while (!IsCancellationRequested)
                    {
                        await tuple.Item1(tuple.Item2).ConfigureAwait(false);

                        // This delay takes no token, so after Dispose the loop may wait up to one
                        // period before it exits; each tick starts one period after the previous
                        // callback finished.
                        await Task.Delay(period).ConfigureAwait(false);
                    }
                },
                Tuple.Create(callback, state),
                CancellationToken.None,
                TaskContinuationOptions.ExecuteSynchronously | TaskContinuationOptions.OnlyOnRanToCompletion,
                TaskScheduler.Default);
            }

            public void Dispose()
            {
                Cancel();
            }
        }

        /// <summary>
        /// Stops the periodic timer if initialisation created one; index changes made since the
        /// last tick are not written here.
        /// </summary>
        public void Dispose()
        {
            _periodicTaskTimer?.Dispose();
        }
    }
}
