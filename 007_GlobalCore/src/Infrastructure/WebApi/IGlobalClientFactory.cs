/*
 * An API client factory that also creates cacheable client proxies.
 */
using Apps.Core.WebApi;

namespace Global.Core.Infrastructure.WebApi
{
    public interface IGlobalClientFactory : IApiClientFactory
    {
        ICachableApiClientProxy CreateCacheClient();
    }
}
