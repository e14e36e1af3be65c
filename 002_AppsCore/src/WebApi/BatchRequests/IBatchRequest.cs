/*
 * An enumerable set of request descriptors, plus access to a parameterized descriptor by index.
 */
using System.Collections.Generic;

namespace Apps.Core.WebApi.BatchRequests
{
    public interface IBatchRequest : IEnumerable<IHttpRequestDescriptor>
    {
        IHttpRequestDescriptor GetParameterizedRequestDescriptor(int index);
    }
}
