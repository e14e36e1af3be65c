/*
 * Wraps a SemaphoreSlim that admits one holder at a time, with waits bounded by
 * CancellationTokenParams.DefaultTimeout. Callers await WaitAsync, check the bool, then call
 * Release. After Dispose, WaitAsync returns a null task and Release does nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.WebApi;

namespace Apps.Core.Helpers
{
    /// <summary>
    /// Class for help to secure access to shared resources.
    /// </summary>
    public class SecureSemaphoreSlim : IDisposable
    {
        #region Fields
        public const int MaxCount = 1;
        private SemaphoreSlim _semaphore;
        #endregion

        #region Init

        /// <summary>
        /// Initialize new instance of SecureSemaphoreSlim
        /// </summary>
        public SecureSemaphoreSlim()
        {
            // Initial count 1 means the first WaitAsync succeeds at once.
            _semaphore = new SemaphoreSlim(1, MaxCount);
        }

        #endregion

        #region Methods
        public Task<bool> WaitAsync()
        {
            // Completes with false if the timeout elapses before the slot frees.
            return _semaphore?.WaitAsync(CancellationTokenParams.DefaultTimeout);
        }

        public Task<bool> WaitAsync(CancellationToken cancellationToken)
        {
            return _semaphore?.WaitAsync(CancellationTokenParams.DefaultTimeout, cancellationToken);
        }

        public void Release()
        {
            // Releasing only when the count is below one prevents a surplus Release from exceeding
            // the maximum, which SemaphoreSlim rejects with an exception.
            if ((_semaphore != null) && (_semaphore.CurrentCount < MaxCount))
                _semaphore.Release();
        }

        public void Dispose()
        {
            _semaphore?.Dispose();
            _semaphore = null;
        }
        #endregion
    }
}
