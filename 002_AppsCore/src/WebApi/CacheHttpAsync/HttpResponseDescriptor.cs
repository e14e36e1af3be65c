/*
 * Mutable record of a fetched response, its request descriptor and the local time it was stored,
 * used to judge cache expiry.
 */
using System;
using System.Net.Http;

namespace Apps.Core.WebApi.CacheHttpAsync
{
    public class HttpResponseDescriptor
    {
        public HttpResponseMessage HttpResponseMessage;

        public IHttpRequestDescriptor HttpRequestDescriptor;
        
        public DateTime StorageTime;
    }
}
