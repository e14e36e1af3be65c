using System.Net.Http;

namespace Apps.Core.WebApi.CacheHttpAsync
{
    // ReSharper disable once InconsistentNaming

    public interface ICacheHttpRequestDescriptor : ICacheHttpBaseDescriptor
    {
        /// <summary>
        /// HTTP verb of the request.
        /// </summary>
        HttpMethod HttpMethod { get; }

        /// <summary>
        /// Settable, so Uri, which is derived from it, changes with it.
        /// </summary>
        string BaseUri { get; set; }

        // derived
        string Uri { get; }

        // Note: cannot represent it as non HttpRequestMessage generic, because HttpRequestMessage must be renewed at each request.
        HttpRequestMessage HttpRequestMessage { get; }

        /// <summary>
        /// Always called by the AsyncCacheableApiClientProxy when an HTTP request need be requested.
        /// Decoration of this method may help disposing disposable transient objects.
        /// For instance, StreamContent must be renewed because the stream is disposed after the
        /// HttpRequestMessage is sent most of the time by the HTTPClient.
        /// </summary>
        void RenewHttpRequestMessage();
    }
}
