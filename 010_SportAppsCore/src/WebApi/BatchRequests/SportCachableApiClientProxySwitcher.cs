/*
 * Chooses between two cache proxies, one for static data and one for volatile data, using each
 * request descriptor's IsCacheStoredInStaticDb flag.
 */
using Apps.Core.WebApi;

namespace Sport.Apps.Core.WebApi.BatchRequests
{
    public class SportCachableApiClientProxySwitcher: ICachableApiClientProxySwitcher
    {
        private readonly ICachableApiClientProxy _sportStaticCachableApiClientProxy;
        private readonly ICachableApiClientProxy _sportVolatileCachableApiClientProxy;

        public SportCachableApiClientProxySwitcher(ISportStaticCachableApiClientProxy sportStaticCachableApiClientProxy, ISportVolatileCachableApiClientProxy sportVolatileCachableApiClientProxy)
        {
            _sportStaticCachableApiClientProxy = sportStaticCachableApiClientProxy;
            _sportVolatileCachableApiClientProxy = sportVolatileCachableApiClientProxy;
        }

        public ICachableApiClientProxy GetCachableApiClientProxy(IHttpRequestDescriptor prd)
        {
            // Only descriptors built with isCacheStoredInStaticDb true, such as the default bet
            // settings entry, reach the static proxy; every other descriptor goes to the volatile
            // one.
            return prd.IsCacheStoredInStaticDb ? _sportStaticCachableApiClientProxy : _sportVolatileCachableApiClientProxy;
        }

        /// <summary>
        /// The batch client constructor uses this as its base's default proxy.
        /// </summary>
        public ICachableApiClientProxy GetVolatileCachableApiClientProxy()
        {
            return _sportVolatileCachableApiClientProxy;
        }
    }
}
