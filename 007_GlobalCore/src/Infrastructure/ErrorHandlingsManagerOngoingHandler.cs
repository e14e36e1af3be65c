using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Apps.Core.Tasks;

namespace Global.Core.Infrastructure
{
    /// <summary>
    ///     Allows to run hanlding of error entries sustained by retry functions.
    ///     <para>One to many relationship with its retry entries.</para>
    /// </summary>
    /// <remarks>
    ///     If first handling requests a retry,
    ///     all its following handling entries are retried at once and their individual handling functions are overridden:
    ///     handling delegate is skipped during retry because the required handling (so user message) is done by first handling
    ///     delegate.
    /// </remarks>
    public class ErrorHandlingsManagerOngoingHandler
    {
        private readonly IAsyncHelper _asyncHelper;
        private readonly List<ErrorHandlingsManagerEntry> _handledEntries;
        private readonly ConcurrentQueue<Func<Task>> _ongoingRetries;
        private Task _allRetriesTask;
        private Task<bool> _handleAsyncTask;

        public ErrorHandlingsManagerOngoingHandler(IAsyncHelper asyncHelper)
        {
            _asyncHelper = asyncHelper;
            _ongoingRetries = new ConcurrentQueue<Func<Task>>();
            _handledEntries = new List<ErrorHandlingsManagerEntry>();
        }

        public IEnumerable<ErrorHandlingsManagerEntry> HandledEntries
        {
            get { return _handledEntries; }
        }

        /// <summary>
        ///     Returns an "snashot" (i.e. non-live) collection of all currently ongoing retries under a same handler, in
        ///     particular for debug.
        /// </summary>
        public IEnumerable<Func<Task>> OngoingRetries
        {
            get { return _ongoingRetries; }
        }

        public bool IsLocked { get; private set; }

        /// <summary>
        ///     Agregate <paramref name="entry" /> and its retry delegate if any.
        /// </summary>
        /// <param name="entry">Entry with key to handle (handler and optional retry delegates).</param>
        /// 
        /// <exception cref="System.InvalidOperationException">Thrown when is locked (i.e. retry process has been started.</exception>
        /// 
        /// <remarks>
        ///     <para>
        ///         Tasks aggregation is done through <see cref="Task.WhenAll" /> (plugin Async helper -- can contain timeout for
        ///         handling and optional retry).
        ///     </para>
        /// </remarks>
        public async Task HandleAsync(ErrorHandlingsManagerEntry entry)
        {
            if (entry == null) throw new ArgumentNullException("entry");
            if (IsLocked)
                throw new InvalidOperationException("Instance can't handle when locked (Retry is already started).");

            _handledEntries.Add(entry);

            bool hasRetryDelegate = entry.RetryAsyncFunc != null;
            // Only the first entry's handler runs. Later entries await that same task and reuse
            // its result, so handling, such as the user message, happens once.
            if (_handleAsyncTask == null)
            {
                // Only live task to be procssed
                Task<bool> handleAsyncFunc = entry.HandleAsync();
                _handleAsyncTask = handleAsyncFunc;
            }

            // The retry is queued before awaiting, so entries arriving while handling is pending
            // join the single retry batch.
            if (hasRetryDelegate)
            {
                _ongoingRetries.Enqueue(entry.RetryAsyncFunc);
            }

            bool doRetry = await _handleAsyncTask;

            // Entries without a retry delegate never lock the handler or wait for retries. The
            // first entry reaching here creates the batch, and the others await the same task.
            if (hasRetryDelegate && doRetry)
            {
                // Once locked, the manager gives later entries a fresh handler instead of joining
                // a batch that is already being drained.
                IsLocked = true;

                if (_allRetriesTask == null)
                {
                    _allRetriesTask = DequeueAndExecuteAllRetries();
                }

                await _allRetriesTask;
            }
        }

        /// <summary>
        /// Drains the queue, starting all retries at once, then awaits them together through
        /// WhenAllWithTimeoutAsync. An empty queue finishes immediately.
        /// </summary>
        private async Task DequeueAndExecuteAllRetries()
        {
            var retriesTasks = new List<Task>(_ongoingRetries.Count);
            while (!_ongoingRetries.IsEmpty)
            {
                Func<Task> retryFunc;
                // A failed dequeue just loops again to recheck IsEmpty.
                if (!_ongoingRetries.TryDequeue(out retryFunc)) continue;

                Task task = retryFunc.Invoke();
                retriesTasks.Add(task);
            }

            if (!retriesTasks.Any()) return;

            await _asyncHelper.WhenAllWithTimeoutAsync(retriesTasks);
        }
    }
}
