using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Apps.Core.Tasks
{
    /// <summary>
    /// Pass a CancellationToken to WaitAllWithTimeout or WhenAllWithTimeoutAsync to cancel the returned task.
    /// </summary>
    public interface IAsyncHelper
    {
        /// <summary>
        /// Blocking variant; it waits on the calling thread, which matters when that is the UI
        /// thread.
        /// </summary>
        void WaitAllWithTimeout(Task[] initializers);
        void WaitAllWithTimeout(Task[] initializers, CancellationToken cancellationToken);

        /// <summary>
        /// Each overload takes the tasks as an array, list or sequence, with or without a
        /// cancellation token.
        /// </summary>
        Task WhenAllWithTimeoutAsync(Task[] initializers);
        Task WhenAllWithTimeoutAsync(Task[] initializers, CancellationToken cancellationToken);

        Task WhenAllWithTimeoutAsync(List<Task> initializers);
        Task WhenAllWithTimeoutAsync(List<Task> initializers, CancellationToken cancellationToken);

        Task WhenAllWithTimeoutAsync(IEnumerable<Task> initializers);
        Task WhenAllWithTimeoutAsync(IEnumerable<Task> initializers, CancellationToken cancellationToken);

        /// <summary>
        /// Returns the results as a list.
        /// </summary>
        Task<List<T>> WhenAllWithTimeoutAsync<T>(IEnumerable<Task<T>> initializers);
        Task<List<T>> WhenAllWithTimeoutAsync<T>(IEnumerable<Task<T>> initializers, CancellationToken cancellationToken);

        /// <summary>
        /// Used at TaskScheduler level for retreiving exceptions being thrown inside the returned resulting Task context.
        /// Cannot be changed as is so far (2015-05-29).
        /// </summary>
        AggregateException AggregateExceptions(Exception throwedException, IEnumerable<Task> initializer);
    }
}
