using System;
using System.Net.Http;
using System.Threading;
using Sport.Common.Json;

namespace Apps.Core.WebApi.CacheHttpAsync
{
    /// <summary>
    /// Describes a cached HTTP call: method, base address and a lazily built request message that
    /// can be renewed before being sent again.
    /// </summary>
    public class CacheHttpRequestDescriptor : CacheHttpBaseDescriptor, ICacheHttpRequestDescriptor
    {
        #region Constructors

        /// <summary>
        /// Splits an absolute Uri into scheme plus host and path plus query. Any explicit port is
        /// dropped, and the response type is always string.
        /// </summary>
        public CacheHttpRequestDescriptor(
            Uri requestUri,
            HttpMethod httpMethod,
            int cacheDurationInMilliSeconds,
            HttpRequestMessage httpRequestMessage = null)
            : this(requestUri.Scheme + "://" + requestUri.Host, requestUri.PathAndQuery, cacheDurationInMilliSeconds,
                typeof (string))
        {
            // A null message leaves the lazy getter to build one from the method and Uri on first
            // access.
            if (httpRequestMessage != null)
            {
                HttpRequestMessage = httpRequestMessage;
            }
            // Set after chaining, so a null httpMethod here stays null instead of falling back to
            // GET.
            HttpMethod = httpMethod;
        }

        /// <summary>
        /// The base Uri starts empty, so the Uri holds only the formatted relative path until
        /// BaseUri is assigned.
        /// </summary>
        public CacheHttpRequestDescriptor(
            string relativeUri,
            int cacheDurationInMilliSeconds,
            Type responseType,
            HttpMethod httpMethod = null,
            IUriFormatter uriFormatter = null,
            SerializationCustomizationSettings serializationCustomizationSettings = null,
            bool isCacheStoredInStaticDb = false,
            HttpRequestMessage httpRequestMessage = null)
            : this(string.Empty, relativeUri, cacheDurationInMilliSeconds, responseType, httpMethod, uriFormatter,
                serializationCustomizationSettings, isCacheStoredInStaticDb)
        {
            if (httpRequestMessage != null)
            {
                HttpRequestMessage = httpRequestMessage;
            }
        }

        public CacheHttpRequestDescriptor(
            string baseUri,
            string relativeUri,
            int cacheDurationInMilliSeconds,
            Type responseType,
            HttpMethod httpMethod = null,
            IUriFormatter uriFormatter = null,
            SerializationCustomizationSettings serializationCustomizationSettings = null,
            bool isCacheStoredInStaticDb = false)
            : base(relativeUri, cacheDurationInMilliSeconds, responseType,
                uriFormatter, serializationCustomizationSettings, isCacheStoredInStaticDb)
        {
            BaseUri = baseUri;
            // GET is the default when no method is given.
            HttpMethod = httpMethod ?? HttpMethod.Get;
        }

        /// <summary>
        /// Only the path and query of msg are kept. The message itself is not stored, and the cache
        /// duration is zero.
        /// </summary>
        public CacheHttpRequestDescriptor(HttpRequestMessage msg, HttpMethod httpMethod, string baseUri)
            : base(msg.RequestUri.PathAndQuery, 0, typeof (string))
        {
            HttpMethod = httpMethod;
            BaseUri = baseUri;
        }

        public CacheHttpRequestDescriptor(
            IHttpRequestDescriptor prd,
            HttpMethod httpMethod,
            string baseUri)
            : base(prd.RelativeUri, prd.CacheDurationInMilliSeconds, prd.ResponseType,
                prd.UriFormatter, prd.SerializationCustomizationSettings,
                prd.IsCacheStoredInStaticDb)
        {
            HttpMethod = httpMethod;
            BaseUri = baseUri;
        }

        #endregion

        #region Properties

        public HttpMethod HttpMethod { get; }

        public string BaseUri { get; set; }

        /// <summary>
        /// Concatenated as is, so BaseUri must not end with a slash when the relative part begins
        /// with one.
        /// </summary>
        public string Uri => BaseUri + FormatRelativeUri();

        public override string ToString()
        {
            return HttpMethod + " " + Uri;
        }

        #endregion

        #region HttpRequestMesage

        // One message per request on its way: a shared descriptor (a static one) may be sent by two
        // screens at once, and each send renews, fills and sends its own message.
        private readonly AsyncLocal<HttpRequestMessage> _httpRequestMessage = new AsyncLocal<HttpRequestMessage>();
        public HttpRequestMessage HttpRequestMessage
        {
            protected set { _httpRequestMessage.Value = value; }
            // Built once and reused. The Uri is read at that moment, so changing BaseUri
            // afterwards has no effect until RenewHttpRequestMessage runs.
            get { return _httpRequestMessage.Value ?? (_httpRequestMessage.Value = GetHttpRequestMessage(HttpMethod, Uri)); }
        }

        /// <summary>
        /// Override point for subclasses that need headers or content on every new message.
        /// </summary>
        protected virtual HttpRequestMessage GetHttpRequestMessage(HttpMethod httpMethod, string uri)
        {
            return new HttpRequestMessage(httpMethod, uri);
        }

        /// <summary>
        /// In PCL we cannot send same httpRequestMessage to two destinations.
        /// This method may be called if the same message has been send once previously.
        /// So renewed httpRequestMessage should not have previous httpRequestMessage cookies.
        /// Tested: HttpClientHandler throws an Exception in that case:
        /// `System.InvalidOperationException: An attempt was made to change 'Cookie' header after it had been added to the context.`
        /// </summary>
        public void RenewHttpRequestMessage()
        {
            // The new message is built from the current HttpMethod and Uri, so it reflects any
            // BaseUri change.
            _httpRequestMessage.Value = GetHttpRequestMessage(HttpMethod, Uri);
        }

        #endregion
    }
}
