/*
 * Defines a JSON store keyed by string: write with a duration in milliseconds, read back, and
 * flush one table, flush all tables or drop all tables.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure.Data
{
    public interface ITimestampedDataStorage
    {
        Task<string> GetStoredJsonAsync(string key, CancellationToken cancellationToken);
        // string relativeUri used as key
        Task<string> ResurectStoredJsonAsync(string key, int cacheDurationInMilliSeconds, CancellationToken cancellationToken);
        Task StoreJsonAsync(string key, int cacheDurationInMilliSeconds, string json);
        Task FlushTableAsync(string key);
        Task FlushTablesAsync();
        Task DropTablesAsync();
    }
}
