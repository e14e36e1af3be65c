/*
 * Loads a value of type T asynchronously, taking a forceRefresh flag and a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure
{
    public interface IDownloadable<T>
    {
        Task<T> LoadAsync(bool forceRefresh, CancellationToken cancellationToken);
    }
}
