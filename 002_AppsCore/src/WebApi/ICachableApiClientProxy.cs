using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

// ReSharper disable once CheckNamespace

namespace Apps.Core.WebApi
{
    /// <summary>
    /// A proxy to ApiClient and cache infrastructure, enabling various type of cache
    /// querying and storing, serialization and deserialization.
    /// </summary>
    public interface ICachableApiClientProxy
    {
        /// <summary>
        /// Exposes an ApiClient for calls that bypass the proxy's caching.
        /// </summary>
        IApiClient CreateApiClient();

        /// <summary>
        /// The NoStore variant fetches JSON without storing it.
        /// </summary>
        Task<string> GetNoStoreJsonAsync(IHttpRequestDescriptor prd, CancellationToken cancellationToken);

        Task<string> GetStoredJsonAsync(IHttpRequestDescriptor prd, CancellationToken cancellationToken);

        /// <summary>
        /// The relative URI is the cache key; the duration is in milliseconds.
        /// </summary>
        Task<string> StoreJsonHttpContentAsync(string relativeUri, int durationInMilliSeconds, HttpContent httpContent);

        /// <summary>
        /// forceRefresh defaults to false, allowing cached content.
        /// </summary>
        Task<string> GetAsync(IHttpRequestDescriptor prd, CancellationToken cancellationToken, bool forceRefresh = false);

        Task<T> GetAsync<T>(IHttpRequestDescriptor prd, CancellationToken cancellationToken, bool forceRefresh = false);
    }
}
