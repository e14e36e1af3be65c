/*
 * Declares the HTTP client surface: GET, POST, PUT and DELETE calls by URI or request descriptor,
 * each taking a cancellation token, plus lower-level SendAsync overloads that take a descriptor or
 * a raw HttpRequestMessage and a cache-usage flag.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.WebApi.CacheHttpAsync;
using Sport.Common.Json;

namespace Apps.Core.WebApi
{
    public interface IApiClient
    {
        Task<T> GetAsync<T>(IHttpRequestDescriptor prd, CancellationToken cancellationToken);

        Task<T> GetAsync<T>(string uri, CancellationToken cancellationToken);

        Task Post(IHttpRequestDescriptor prd, CancellationToken cancellationToken);

        Task PostAsyncFromRequestMessage(HttpRequestMessage prd, CancellationToken cancellationToken);

        /// <summary>
        /// Both untyped POST overloads default the force flag to false; the second also sends a
        /// data object.
        /// </summary>
        Task PostAsync(string uri, CancellationToken cancellationToken, bool force = false);

        Task PostAsync(string uri, object data, CancellationToken cancellationToken, bool force = false);

        Task<T> PostAsync<T>(string uri, CancellationToken cancellationToken);

        /// <summary>
        /// Only this overload accepts serialization customization settings, which default to null.
        /// </summary>
        Task<T> PostAsync<T>(string uri, object data, CancellationToken cancellationToken, SerializationCustomizationSettings serializationCustomizationSettings = null, bool force = false);

        Task PutAsync(string uri, CancellationToken cancellationToken);

        Task PutAsync(string uri, object data, CancellationToken cancellationToken);

        Task<T> PutAsync<T>(string uri, CancellationToken cancellationToken);

        Task<T> PutAsync<T>(string uri, object data, CancellationToken cancellationToken);

        Task DeleteAsync(string uri, CancellationToken cancellationToken);

        Task<T> DeleteAsync<T>(string uri, CancellationToken cancellationToken);


        /// <summary>
        /// The descriptor overload returns an HttpResponseDescriptor, while the raw-message
        /// overloads return the HttpResponseMessage itself.
        /// </summary>
        Task<HttpResponseDescriptor> SendAsync(ICacheHttpRequestDescriptor requestDescriptor, CancellationToken cancellationToken, bool intelligentCacheUsage);

        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken, bool intelligentCacheUsage);

        /// <summary>
        /// Only this overload takes an explicit cache duration in milliseconds.
        /// </summary>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken, bool intelligentCacheUsage, int cacheDurationInMilliSeconds);
    }
}
