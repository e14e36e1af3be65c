using System;
using Apps.Core.WebApi.CacheHttpAsync;
using Sport.Common.Json;
using System.Net.Http;

namespace Apps.Core.WebApi
{
    //Not using SqlLite caching for this class
    //  (Use native http caching - Especially for CDN Http Requests)
    //  Http clients  implements  memory and disk native http caching.
    public class NoCacheHttpRequestDescriptor : CacheHttpRequestDescriptor
    {
        public NoCacheHttpRequestDescriptor(string baseUri, string relativeUri, int cacheDurationInMilliSeconds, Type responseType, HttpMethod httpMethod = null, IUriFormatter uriFormatter = null, SerializationCustomizationSettings serializationCustomizationSettings = null, bool isCacheStoredInStaticDb = false) : base(baseUri, relativeUri, cacheDurationInMilliSeconds, responseType, httpMethod, uriFormatter, serializationCustomizationSettings, isCacheStoredInStaticDb)
        {
        }
    }
}
