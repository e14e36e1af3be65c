/*
 * Describes a cached HTTP request by passing every constructor argument unchanged to
 * HttpRequestDescriptor, and adds one SecureSemaphoreSlim per instance.
 */
using System;
using Apps.Core.Helpers;
using Sport.Common.Json;

namespace Apps.Core.WebApi.CacheHttpAsync
{
    public class CacheHttpBaseDescriptor : HttpRequestDescriptor, ICacheHttpBaseDescriptor
    {
        #region Constructors

        public CacheHttpBaseDescriptor(
            string relativeUri,
            int cacheDurationInMilliSeconds,
            Type responseType,
            IUriFormatter uriFormatter = null,
            SerializationCustomizationSettings serializationCustomizationSettings = null,
            bool isCacheStoredInStaticDb = false)
            : base(relativeUri, cacheDurationInMilliSeconds, responseType,
                uriFormatter, serializationCustomizationSettings, isCacheStoredInStaticDb)
        {
            // Created once per descriptor and never replaced, because the property has no setter.
            // All users of the same instance therefore share one semaphore.
            SemaphoreSlim = new SecureSemaphoreSlim();
        }

        #endregion

        public SecureSemaphoreSlim SemaphoreSlim { get; }
    }
}
