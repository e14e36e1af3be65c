using System;
using System.Threading.Tasks;

namespace Global.Core.Infrastructure
{
    /// <summary>
    ///     A key-identified error handing entry composed of:
    ///     * An handling delegate indicating to the manager whether or not an error has been handle and a retry operation is
    ///     needed;
    ///     * An optional retry delegate used by the manager only when an ongoing matching handling entry ask for retry.
    /// </summary>
    public class ErrorHandlingsManagerEntry
    {
        private readonly Func<Task<bool>> _handleAsyncFunc;

        /// <summary>
        /// Key and handler are required. The retry delegate is optional, and null means the entry
        /// never takes part in a retry.
        /// </summary>
        public ErrorHandlingsManagerEntry(string key, Func<Task<bool>> handleAsyncFunc, Func<Task> retryAsyncFunc = null)
        {
            if (key == null) throw new ArgumentNullException("key");
            if (handleAsyncFunc == null) throw new ArgumentNullException("handleAsyncFunc");
            Key = key;
            RetryAsyncFunc = retryAsyncFunc;
            _handleAsyncFunc = handleAsyncFunc;
        }

        /// <summary>
        ///     The unique identifier of this handling entry, used to aggregate entries into a unique handler and retry process.
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        ///     The optional retry delegate which will be called only once when the aggregated handling process is retrying.
        /// </summary>
        public Func<Task> RetryAsyncFunc { get; private set; }

        /// <summary>
        /// Runs the handling delegate; a true result asks for the aggregated retry to run.
        /// </summary>
        public Task<bool> HandleAsync()
        {
            return _handleAsyncFunc.Invoke();
        }
    }
}
