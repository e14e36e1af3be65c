using System.Threading.Tasks;

namespace Apps.Core.Tasks
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Awaiting the result throws the whole AggregateException of a failed task instead of
        /// only its first inner exception, so callers see every failure of a combined task.
        /// </summary>
        public static Task WithAggregateException(this Task source)
        {
            return source.ContinueWith(t => t.IsFaulted ? Task.FromException(t.Exception) : t,
                TaskContinuationOptions.ExecuteSynchronously).Unwrap();
        }
    }
}
