/*
 * A cacheable request descriptor that also carries an array of parameters.
 */
using Apps.Core.WebApi.CacheHttpAsync;

namespace Apps.Core.WebApi.BatchRequests
{
    public interface IParameterizedRequestDescriptor : ICacheHttpRequestDescriptor
    {
        object[] Parameters { get; }
    }
}
