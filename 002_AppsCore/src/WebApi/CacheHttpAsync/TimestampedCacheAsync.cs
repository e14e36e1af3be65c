using System;
using System.Threading.Tasks;
using Apps.Core.Log;

namespace Apps.Core.WebApi.CacheHttpAsync
{
    /// <summary>
    /// Adds expiry to CacheAsync, measured from each response's StorageTime.
    /// </summary>
    public class TimestampedCacheAsync
    {
        /// <summary>
        /// This dictionary represents the different caches created for the  different RelativeUri
        /// </summary>
        public CacheAsync<ICacheHttpRequestDescriptor, HttpResponseDescriptor> CacheAsync;

        private readonly IHttpClientWrapper _httpClient;
        private readonly ILogger _logger;

        public TimestampedCacheAsync(IHttpClientWrapper httpClient, ILogger logger)
        {
            _httpClient = httpClient;
            _logger = logger;
            CacheAsync = new CacheAsync<ICacheHttpRequestDescriptor,HttpResponseDescriptor>(HttpGetAsync);
        }

        public int Count { get { return CacheAsync.Count; } }

        /// <summary>
        /// If response in cache has expired, removes the entry
        /// and calls the HttpGetAsync method to get a new HttpResponseDescriptor object
        /// </summary>
        /// <param name="key"></param>
        /// <returns>Response in cache within the time span of the expiration period</returns>
        public Task<HttpResponseDescriptor> this[ICacheHttpRequestDescriptor key]
        {
            get { return GetValue(key); }
        }

        private async Task<HttpResponseDescriptor> GetValue(ICacheHttpRequestDescriptor key)
        {
            HttpResponseDescriptor result;
            try
            {
                result = await CacheAsync[key].ConfigureAwait(false);
            }
            catch
            {
                // A failed or cancelled fetch is dropped too, so the key is fetched again.
                CacheAsync.Remove(key);
                throw;
            }
            if (result == null)
            {
                CacheAsync.Remove(key);
                return null;
            }

            // A duration of 0 never expires. Example: a response stored at 10:00:00 with 30000 ms
            // is served until 10:00:30, then fetched again.
            if (key.CacheDurationInMilliSeconds == 0 || result.StorageTime.AddMilliseconds(key.CacheDurationInMilliSeconds) > DateTime.Now)
            {
                return result;
            }
            
            // Remove fails only if the entry vanished after the lookup above; this caller then
            // gets null instead of a fresh fetch.
            if (!CacheAsync.Remove(key))
            {
                _logger.LogError($"key cannot be removed because it doesn't exists ({key})");
            }
            else
            {
                // Indexing after removal runs HttpGetAsync again.
                return await CacheAsync[key];
            }
            return null;
        }

        private async Task<HttpResponseDescriptor> HttpGetAsync(ICacheHttpRequestDescriptor cacheHttpRequestDescriptor)
        {
            var httpRequestMessage = cacheHttpRequestDescriptor.HttpRequestMessage;

            // The request message and token come from the descriptor that created the entry, so
            // that token governs the shared fetch.
            var httpResponse = await _httpClient.SendAsync(httpRequestMessage, cacheHttpRequestDescriptor.CancellationToken).ConfigureAwait(false);
            if (httpResponse?.Content == null)
                return null;

            // Missing content or a failed status yields null; GetValue then drops that entry
            // so the key is fetched again.
            if (!httpResponse.IsSuccessStatusCode)
                return null;

            return new HttpResponseDescriptor
            {
                HttpRequestDescriptor = cacheHttpRequestDescriptor,
                HttpResponseMessage = httpResponse,
                StorageTime = DateTime.Now
            };
        }
    }
}
