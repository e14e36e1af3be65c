/*
 * Waits on groups of tasks under one time limit taken from the configuration service, either by
 * blocking or asynchronously. Each list or sequence overload converts its input to an array and
 * calls an array version. The single-argument forms pass CancellationToken.None. When waiting
 * throws, the caught exception is rethrown together with the exception of each faulted task, built
 * by AggregateExceptions. A timeout does not throw: the caller gets control back and unfinished
 * tasks keep running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Configuration;

namespace Apps.Core.Tasks
{
    public class AsyncHelper : IAsyncHelper
    {
        /// <summary>
        /// Read for ApiTimeoutInSeconds on every wait call, so each call uses the value current at
        /// that moment.
        /// </summary>
        private readonly IConfigurationService _configurationService;

        #region Constructors

        public AsyncHelper(IConfigurationService configurationService)
        {
            _configurationService = configurationService;
        }

        #endregion

        #region IAsyncHelper methods

        public void WaitAllWithTimeout(Task[] initializers)
        {
            WaitAllWithTimeout(initializers, CancellationToken.None);
        }

        /// <summary>
        /// Blocks the calling thread. Task.WaitAll returns false on timeout without throwing, so
        /// this method returns normally both after a timeout and after success. A fault
        /// (AggregateException) or a cancellation (OperationCanceledException) goes to the catch
        /// and is rewrapped.
        /// </summary>
        public void WaitAllWithTimeout(Task[] initializers, CancellationToken cancellationToken)
        {
            // Converts seconds to milliseconds; for example, 30 becomes 30000.
            var timeoutInMilliSeconds = _configurationService.ApiTimeoutInSeconds*1000;

            try
            {
                Task.WaitAll(initializers, timeoutInMilliSeconds, cancellationToken);
            }
            catch (Exception e)
            {
                throw AggregateExceptions(e, initializers);
            }
        }

        public Task WhenAllWithTimeoutAsync(Task[] initializers)
        {
            return WhenAllWithTimeoutAsync(initializers, CancellationToken.None);
        }

        public async Task WhenAllWithTimeoutAsync(Task[] initializers, CancellationToken cancellationToken)
        {
            var timeoutInMilliSeconds = _configurationService.ApiTimeoutInSeconds*1000;

            try
            {
                // Returns when either branch completes. A timeout does not throw. WhenAny does not
                // propagate task faults, so a task that has faulted by then is awaited to rethrow.
                await Task.WhenAny(Task.WhenAll(initializers), Task.Delay(timeoutInMilliSeconds, cancellationToken));
                // Only the first faulted task in array order is awaited, which rethrows its first
                // inner exception. The catch then adds the exceptions of all faulted tasks.
                var faulted = initializers.FirstOrDefault(t => t.IsFaulted);
                if (faulted != null) await faulted;
            }
            catch (Exception ex)
            {
                // Reached when a task has faulted, or when the task array is null or contains
                // null, since WhenAll throws on those.
                throw AggregateExceptions(ex, initializers);
            }
        }

        /// <summary>
        /// Faults are not rethrown here, unlike in the non-generic version. The catch only sees
        /// exceptions thrown while setting up the wait, such as a null array, a null element, or a
        /// timeout below -1 that Task.Delay rejects.
        /// </summary>
        public async Task<List<T>> WhenAllWithTimeoutAsync<T>(Task<T>[] initializers, CancellationToken cancellationToken)
        {
            var timeoutInMilliSeconds = _configurationService.ApiTimeoutInSeconds*1000;

            try
            {
                await Task.WhenAny(Task.WhenAll(initializers), Task.Delay(timeoutInMilliSeconds, cancellationToken));
            }
            catch (Exception ex)
            {
                throw AggregateExceptions(ex, initializers);
            }

            // Holds one entry per task in input order, so indexes match the initializers. A task
            // that is still running, canceled or faulted gives default(T). For example, with three
            // tasks where the second faulted and the third is still running, the list is [first
            // result, default, default].
            var result = new List<T>();
            foreach (var initializer in initializers)
            {
                if (!initializer.IsCompleted || initializer.IsCanceled || initializer.IsFaulted)
                {
                    result.Add(default(T));
                    continue;
                }
                
                // Reaching this line means the task completed successfully, so Result returns at
                // once without blocking.
                result.Add(initializer.Result);
            }

            return result;
        }

        public Task WhenAllWithTimeoutAsync(List<Task> initializers)
        {
            return WhenAllWithTimeoutAsync(initializers, CancellationToken.None);
        }

        /// <summary>
        /// A null list completes at once without waiting on anything. Any other list is handled by
        /// the array overload.
        /// </summary>
        public async Task WhenAllWithTimeoutAsync(List<Task> initializers, CancellationToken cancellationToken)
        {
            if (initializers == null)
            {
                await Task.FromResult((Task) null);
                return;
            }

            await WhenAllWithTimeoutAsync(initializers.ToArray(), cancellationToken);
        }

        public Task WhenAllWithTimeoutAsync(IEnumerable<Task> initializers)
        {
            return WhenAllWithTimeoutAsync(initializers, CancellationToken.None);
        }

        public async Task WhenAllWithTimeoutAsync(IEnumerable<Task> initializers, CancellationToken cancellationToken)
        {
            if (initializers == null)
            {
                await Task.FromResult((Task) null);
                return;
            }

            await WhenAllWithTimeoutAsync(initializers.ToArray(), cancellationToken);
        }

        /// <summary>
        /// There is no null check here. ToArray throws on a null sequence, and because this method
        /// is not async, that exception reaches the caller directly rather than through the
        /// returned task.
        /// </summary>
        public Task<List<T>> WhenAllWithTimeoutAsync<T>(IEnumerable<Task<T>> initializers, CancellationToken cancellationToken)
        {
            return WhenAllWithTimeoutAsync(initializers.ToArray(), cancellationToken);
        }

        public Task<List<T>> WhenAllWithTimeoutAsync<T>(IEnumerable<Task<T>> initializers)
        {
            return WhenAllWithTimeoutAsync(initializers.ToArray(), CancellationToken.None);
        }

        #endregion

        #region Exceptions

        /// <summary>
        /// Puts the caught exception first, then the AggregateException of each faulted task in
        /// order. Tasks that succeeded, were canceled or are still running add nothing. The caught
        /// exception may already contain some of those same task exceptions.
        /// </summary>
        public AggregateException AggregateExceptions(
            Exception throwedException, IEnumerable<Task> initializer)
        {
            var exceptions = new List<Exception>
            {
                throwedException
            };
            foreach (var task in initializer)
            {
                if (!task.IsFaulted) continue;
                if (task.Exception != null) exceptions.Add(task.Exception);
            }

            return new AggregateException(exceptions);
        }

        #endregion
    }
}
