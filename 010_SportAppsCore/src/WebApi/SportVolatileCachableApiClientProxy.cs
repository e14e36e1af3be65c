/*
 * Cachable API client proxy tied to the volatile timestamped storage. It adds no behaviour of its
 * own and passes the client factory, storage and logger to CachableApiClientProxy. It differs from
 * the static proxy only in the storage interface it requires.
 */
using Sport.Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Log;
using Apps.Core.WebApi;

namespace Sport.Apps.Core.WebApi
{
    public class SportVolatileCachableApiClientProxy : CachableApiClientProxy, ISportVolatileCachableApiClientProxy
    {
        public SportVolatileCachableApiClientProxy(ISportClientFactory sportClientFactory, 
            ISportVolatileTimestampedDataStorage sportTimestampedDataStorage,
            ILogger logger)
            : base(sportClientFactory, sportTimestampedDataStorage, logger)
        {
        }
    }
}
