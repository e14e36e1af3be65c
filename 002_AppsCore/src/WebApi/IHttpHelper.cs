using System;
using System.Net.Http;

namespace Apps.Core.WebApi
{
    /// <summary>
    /// Hold code related to System.Net.HTTP.
    /// Decoupled for easier testing.
    /// </summary>
    public interface IHttpHelper
    {
        /// <summary>
        /// One wrapper per base URI.
        /// </summary>
        IHttpClientWrapper CreateHttpClient(Uri baseUri);

        /// <summary>
        /// Sets the token on the shared client headers; AddOrUpdateHeaders sets one request's
        /// headers.
        /// </summary>
        void AddOrUpdateTokenToXClientHeaderCollection(Token token);

        void AddOrUpdateHeaders(HttpRequestMessage request);
    }
}
