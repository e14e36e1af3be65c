/*
 * Holds what is needed to issue and cache one request: the relative URI, an optional formatter,
 * cache duration, response type, serialization settings and optional content.
 */
using System;
using System.Threading;
using Sport.Common.Json;
using System.Net.Http;

namespace Apps.Core.WebApi
{
    public class HttpRequestDescriptor : IHttpRequestDescriptor
    {
        /// <summary>
        /// CancellationToken and Content are the only members settable after construction; the rest
        /// are fixed by the constructor.
        /// </summary>
        public CancellationToken CancellationToken { get; set; }
        public Type ResponseType { get; }
        public IUriFormatter UriFormatter { get; }
        public string RelativeUri { get; }
        public int CacheDurationInMilliSeconds { get; }
        public SerializationCustomizationSettings SerializationCustomizationSettings { get; }
        public bool IsCacheStoredInStaticDb { get; }
        public HttpContent Content { get; set; }

        public HttpRequestDescriptor(string relativeUri, int cacheDurationInMilliSeconds, Type responseType, IUriFormatter uriFormatter = null, SerializationCustomizationSettings serializationCustomizationSettings = null, bool isCacheStoredInStaticDb = false)
        {
            RelativeUri = relativeUri;
            CacheDurationInMilliSeconds = cacheDurationInMilliSeconds;
            ResponseType = responseType;
            SerializationCustomizationSettings = serializationCustomizationSettings;
            IsCacheStoredInStaticDb = isCacheStoredInStaticDb;
            // Without a formatter, FormatRelativeUri returns RelativeUri unchanged; the proxy uses
            // that result both as the request path and as the storage key, so a formatter changes
            // both.
            UriFormatter = uriFormatter;
        }

        /// <summary>
        /// Called by WebApi Cache Proxy
        /// </summary>
        public virtual string FormatRelativeUri()
        {
            //Api formatting only
            return UriFormatter == null ? RelativeUri : UriFormatter.FormatRelativeUri(RelativeUri);
        }
    }
}
