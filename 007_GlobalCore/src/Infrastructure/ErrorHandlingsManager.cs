using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Tasks;

namespace Global.Core.Infrastructure
{
    /// <summary>
    ///     Manager which can receive <see cref="ErrorHandlingsManagerEntry" />
    ///     in order to process them using multi-threading concurrency:
    ///     i.e. accumulate handling entries with same key into same aggregated handler running and retrying only once.
    /// </summary>
    public class ErrorHandlingsManager
    {
        private readonly IAsyncHelper _asyncHelper;
        private readonly ConcurrentDictionary<string, ErrorHandlingsManagerOngoingHandler> _ongoingHandlingEntries;

        public ErrorHandlingsManager(IAsyncHelper asyncHelper)
        {
            _asyncHelper = asyncHelper;
            _ongoingHandlingEntries = new ConcurrentDictionary<string, ErrorHandlingsManagerOngoingHandler>();
        }

        /// <summary>
        ///     Returns a snapshot (i.e. non-live) collection of all currently ongoing handling entries, in particular for debug.
        /// </summary>
        public IEnumerable<ErrorHandlingsManagerOngoingHandler> OngoingHandlingEntries
        {
            get { return _ongoingHandlingEntries.Values; }
        }

        /// <summary>
        ///     Handler <paramref name="managerEntryToHandle" /> and its retry delegate if any.
        /// </summary>
        /// <param name="managerEntryToHandle">Entry with key to handle (handler & optional retry delegates).</param>
        public async Task HandleAsync(ErrorHandlingsManagerEntry managerEntryToHandle)
        {
            string entryKey = managerEntryToHandle.Key;

            ErrorHandlingsManagerOngoingHandler ongoingHandler;
            // An existing handler for the key absorbs the entry only while unlocked. Once its
            // retry has started, a fresh handler is created below and replaces it in the map.
            if (_ongoingHandlingEntries.TryGetValue(entryKey, out ongoingHandler))
            {
                if (!ongoingHandler.IsLocked)
                {
                    await ongoingHandler.HandleAsync(managerEntryToHandle);
                    return;
                }
            }

            var newHandler = new ErrorHandlingsManagerOngoingHandler(_asyncHelper);
            // Handling starts before the handler is published under the key. The indexer
            // overwrites any locked handler still stored for that key.
            Task doHandleTask = newHandler.HandleAsync(managerEntryToHandle);
            _ongoingHandlingEntries[entryKey] = newHandler;
            await doHandleTask;

            // The key is removed once handling and any retry finish, so a later error with the
            // same key starts a new handler.
            ErrorHandlingsManagerOngoingHandler temp;
            _ongoingHandlingEntries.TryRemove(entryKey, out temp);
        }
    }
}
