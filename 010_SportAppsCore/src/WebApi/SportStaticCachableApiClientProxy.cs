/*
 * Cachable API client proxy tied to the static timestamped storage. It adds no behaviour of its
 * own and hands the client factory, storage and logger to CachableApiClientProxy. It differs from
 * the volatile proxy only in the storage interface it requires.
 */
using Sport.Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Log;
using Apps.Core.WebApi;

namespace Sport.Apps.Core.WebApi
{
    public class SportStaticCachableApiClientProxy : CachableApiClientProxy, ISportStaticCachableApiClientProxy
    {
        public SportStaticCachableApiClientProxy(ISportClientFactory sportClientFactory, 
            ISportStaticTimestampedDataStorage sportTimestampedDataStorage,
            ILogger logger)
            : base(sportClientFactory, sportTimestampedDataStorage, logger)
        {
        }
    }
}
