/*
 * Batch API client that picks, for each request descriptor, which cache proxy reads and writes
 * that request's JSON. The base class is given the volatile proxy at construction. The two
 * overrides ask the switcher again for every descriptor, so descriptors flagged for the static
 * store read and write there instead. Request ids become descriptors through the shared
 * SportRequestDescriptors table.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Tasks;
using Apps.Core.WebApi;
using Apps.Core.WebApi.BatchRequests;
using Apps.Core.WebApi.CacheHttpAsync;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Sport.Apps.Core.WebApi.BatchRequests
{
    public class SportBatchRequestApiClient: global::Apps.Core.WebApi.BatchRequests.BatchRequestApiClient, ISportBatchRequestApiClient
    {
        private readonly ICachableApiClientProxySwitcher _cachableApiClientProxySwitcher;

        /// <summary>
        /// The volatile proxy is resolved once here and handed to the base, while the switcher is
        /// kept for the per-descriptor lookups in the overrides.
        /// </summary>
        public SportBatchRequestApiClient(ISportClientFactory sportClientFactory, ICachableApiClientProxySwitcher cachableApiClientProxySwitcher, 
            IErrorHandler errorHandler, IAsyncHelper asyncHelper) 
            : base(sportClientFactory, cachableApiClientProxySwitcher.GetVolatileCachableApiClientProxy(), errorHandler, asyncHelper)
        {
            _cachableApiClientProxySwitcher = cachableApiClientProxySwitcher;
        }

        public SimpleBatchRequest CreateSimpleBatchRequest(params SportRequestIds[] httpGetRequestIds)
        {
            // Each id must have an entry in SportRequestDescriptors.Descriptors or the indexer
            // throws KeyNotFoundException; a repeated id yields a repeated descriptor in the
            // batch.
            var httpRequestDescriptors = httpGetRequestIds.Select(id => (IHttpRequestDescriptor)SportRequestDescriptors.Descriptors[id]).ToArray();
            return new SimpleBatchRequest(httpRequestDescriptors);
        }

        /// <summary>
        /// In case you need a complex batch request that does not share request configuration (GET,POST, etc)
        /// </summary>
        public static BatchRequest CreateBatchRequest()
        {
            return new BatchRequest();
        }

        protected override async Task<string> GetStoredJsonAsync(IHttpRequestDescriptor prd, CancellationToken cancellationToken)
        {
            // Descriptors with IsCacheStoredInStaticDb read from the static proxy; all others read
            // from the volatile one.
            var cacp = _cachableApiClientProxySwitcher.GetCachableApiClientProxy(prd);
            return await cacp.GetStoredJsonAsync(prd, cancellationToken).ConfigureAwait(false);
        }

        protected override async Task<string> StoreJsonHttpContentAsync(HttpResponseDescriptor httpResponseDescriptor)
        {
            // A missing response descriptor or request descriptor yields an empty string and
            // nothing is written to any cache.
            if (httpResponseDescriptor?.HttpRequestDescriptor == null)
                return string.Empty;

            var cacp = _cachableApiClientProxySwitcher.GetCachableApiClientProxy(httpResponseDescriptor.HttpRequestDescriptor);
            // The entry is stored under the formatted relative URI, using the descriptor's
            // lifetime; a null response message passes null content.
            var json =
                await
                    cacp.StoreJsonHttpContentAsync(httpResponseDescriptor.HttpRequestDescriptor.FormatRelativeUri(),
                        httpResponseDescriptor.HttpRequestDescriptor.CacheDurationInMilliSeconds,
                        httpResponseDescriptor.HttpResponseMessage?.Content).ConfigureAwait(false);
            return json;
        }
    }
}
