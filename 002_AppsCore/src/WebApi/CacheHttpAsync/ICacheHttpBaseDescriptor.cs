/*
 * Extends the request descriptor with a SecureSemaphoreSlim property that callers can coordinate
 * on.
 */
using Apps.Core.Helpers;

namespace Apps.Core.WebApi.CacheHttpAsync
{
    // ReSharper disable once InconsistentNaming

    public interface ICacheHttpBaseDescriptor : IHttpRequestDescriptor
    {
        SecureSemaphoreSlim SemaphoreSlim { get; }
    }
}
