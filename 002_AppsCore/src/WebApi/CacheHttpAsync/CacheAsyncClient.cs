using System;
using System.Threading.Tasks;
using Apps.Core.Log;

namespace Apps.Core.WebApi.CacheHttpAsync
{
    /// <summary>
    /// Sends GET requests through a timestamped cache, so that the same request within its cache
    /// duration shares one answer.
    /// </summary>
    public class CacheAsyncClient
    {
        private readonly TimestampedCacheAsync _cache;

        public CacheAsyncClient(Uri baseUri, IHttpHelper httpHelper, ILogger logger)
        {
            _cache = new TimestampedCacheAsync(httpHelper.CreateHttpClient(baseUri), logger);
        }

        public Task<HttpResponseDescriptor> CachedSendAsync(ICacheHttpRequestDescriptor request)
        {
            return _cache[request];
        }
    }
}
