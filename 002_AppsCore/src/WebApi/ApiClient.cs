/*
 * Sends REST calls to one base URI through an HttpClientFacade and turns JSON replies into typed
 * results. Every public method ends in one of the two non-generic HandleAsync overloads. Each of
 * those first runs the token handshake and writes the token into the client header, then makes the
 * request, then hands the response and the force flag to the token service. The generic overloads
 * also deserialize the reply body with a JsonHelper. Descriptor-based calls wrap requests in cache
 * request descriptors that carry the base URI.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Log;
using cirrious = Cirrious.CrossCore;

using Apps.Core.Enumerations;
using Apps.Core.Infrastructure.Settings;

using Sport.Common.Json;


namespace Apps.Core.WebApi
{
	public sealed class ApiClient : IApiClient
	{
		private readonly Uri _baseUri;
		private string _baseUriAsString;
		private readonly HttpClientFacade _httpClient;
		private readonly ITokenService _tokenService;
		private readonly JsonHelper _jsonHelper;

		/// <summary>
		/// Caches the string form of the base URI on first read; an empty cached value is computed
		/// again on the next read.
		/// </summary>
		private string BaseUriAsString
		{
			get
			{
				if (String.IsNullOrEmpty(_baseUriAsString))
				{
					_baseUriAsString = _baseUri.ToString();
				}

				return _baseUriAsString;
			}
		}

		/// <summary>
		/// Only the token service and the base URI are kept as fields; the other services go into
		/// the facade that this client creates and owns.
		/// </summary>
		public ApiClient(Uri baseUri,
						 ITokenService tokenService,
						 INetworkConnectionService networkConnectionService,
						 IErrorHandler errorHandler,
						 IHttpHelper httpHelper,
						 ILogger logger)
		{
			_baseUri = baseUri;
			_tokenService = tokenService;
			_jsonHelper = new JsonHelper();
			_httpClient = new HttpClientFacade(baseUri, networkConnectionService, errorHandler, httpHelper, logger);
		}

		#region IApiClient implementation	

		public Task<T> GetAsync<T>(string uri, CancellationToken cancellationToken)
		{
			return HandleAsync<T>(() => _httpClient.GetAsync(uri, cancellationToken));
		}

		public async Task PostAsyncFromRequestMessage(HttpRequestMessage prd, CancellationToken cancellationToken)
		{
			// Wraps the caller's message in a POST descriptor tied to this client's base URI; the
			// reply is used only for the token update.
			var cacheRequestDescriptor = new Apps.Core.WebApi.CacheHttpAsync.CacheHttpRequestDescriptor(prd, HttpMethod.Post, _baseUri.ToString());
			await HandleAsync(() => _httpClient.SendAsync(cacheRequestDescriptor, cancellationToken));
		}

		public async Task Post(IHttpRequestDescriptor prd, 
			                   CancellationToken cancellationToken)
		{
			var cacheRequestDescriptor = new Apps.Core.WebApi.CacheHttpAsync.CacheHttpRequestDescriptor(prd, HttpMethod.Post, _baseUri.ToString());
			await HandleAsync(() => _httpClient.SendAsync(cacheRequestDescriptor, cancellationToken));
		}

		/// <summary>
		/// A descriptor that already supports caching is reused, and its BaseUri is overwritten on
		/// the caller's object. Any other descriptor is copied into a new GET descriptor whose
		/// target type is T.
		/// </summary>
		public async Task<T> GetAsync<T>(IHttpRequestDescriptor prd, CancellationToken cancellationToken)
		{
			Apps.Core.WebApi.CacheHttpAsync.ICacheHttpRequestDescriptor cacheHttpRequestDescriptor = prd as Apps.Core.WebApi.CacheHttpAsync.ICacheHttpRequestDescriptor;

			if (cacheHttpRequestDescriptor != null)
			{
				cacheHttpRequestDescriptor.BaseUri = _baseUri.ToString();
			}
			else
			{
				cacheHttpRequestDescriptor = new Apps.Core.WebApi.CacheHttpAsync.CacheHttpRequestDescriptor(
					_baseUri.ToString(),
					prd.RelativeUri,
					prd.CacheDurationInMilliSeconds,
					typeof(T),
					HttpMethod.Get,
					prd.UriFormatter,
					prd.SerializationCustomizationSettings,
					prd.IsCacheStoredInStaticDb);
			}
			// Builds a new request message on the descriptor, since a reused descriptor would
			// otherwise still hold the message from its last send.
			cacheHttpRequestDescriptor.RenewHttpRequestMessage();

			return await HandleAsync<T>(() => _httpClient.GetAsync(cacheHttpRequestDescriptor, cancellationToken));
		}

		/// <summary>
		/// force defaults to false and reaches the token service's UpdateToken once the reply
		/// arrives.
		/// </summary>
		public Task PostAsync(string uri, CancellationToken cancellationToken, bool force = false)
		{
			return PostAsync(uri, null, cancellationToken, force);
		}

		public Task<T> PostAsync<T>(string uri, CancellationToken cancellationToken)
		{
			return PostAsync<T>(uri, null, cancellationToken);
		}

		/// <summary>
		/// The serialization settings affect only the deserialization of the reply body; data is
		/// passed to the facade as given, null included.
		/// </summary>
		public Task<T> PostAsync<T>(string uri, object data, CancellationToken cancellationToken, SerializationCustomizationSettings serializationCustomizationSettings = null, bool force = false)
		{
			return HandleAsync<T>(() => _httpClient.PostAsync(uri, data, cancellationToken), serializationCustomizationSettings, force);
		}

		public Task PostAsync(string uri, object data, CancellationToken cancellationToken, bool force = false)
		{
			return HandleAsync(() => _httpClient.PostAsync(uri, data, cancellationToken), force);
		}

		public Task PutAsync(string uri, CancellationToken cancellationToken)
		{
			return HandleAsync(() => _httpClient.PutAsync(uri, null, cancellationToken));
		}

		public Task PutAsync(string uri, object data, CancellationToken cancellationToken)
		{
			return HandleAsync(() => _httpClient.PutAsync(uri, data, cancellationToken));
		}

		public Task<T> PutAsync<T>(string uri, CancellationToken cancellationToken)
		{
			return PutAsync<T>(uri, null, cancellationToken);
		}

		public Task<T> PutAsync<T>(string uri, object data, CancellationToken cancellationToken)
		{
			return HandleAsync<T>(() => _httpClient.PutAsync(uri, data, cancellationToken));
		}

		public Task DeleteAsync(string uri, CancellationToken cancellationToken)
		{
			return HandleAsync(() => _httpClient.DeleteAsync(uri, cancellationToken));
		}

		public Task<T> DeleteAsync<T>(string uri, CancellationToken cancellationToken)
		{
			return HandleAsync<T>(() => _httpClient.DeleteAsync(uri, cancellationToken));
		}

		public async Task<Apps.Core.WebApi.CacheHttpAsync.HttpResponseDescriptor> SendAsync(Apps.Core.WebApi.CacheHttpAsync.ICacheHttpRequestDescriptor requestDescriptor, CancellationToken cancellationToken, bool intelligentCacheUsage)
		{
		    EnsureBaseUriIsSet(requestDescriptor);
		    // A shared descriptor is sent again once its cached answer is old: each send gets a new message.
		    requestDescriptor?.RenewHttpRequestMessage();
            return await HandleAsync(() => _httpClient.SendAsync(requestDescriptor, cancellationToken, intelligentCacheUsage));
		}

		/// <summary>
		/// Sets the base URI only when the descriptor has none and its Uri doesn't already start
		/// with this client's base string. A Uri that begins with the base is left as it is, while
		/// a relative one such as 'pub/items' gets the base. A null descriptor is ignored.
		/// </summary>
		private void EnsureBaseUriIsSet(Apps.Core.WebApi.CacheHttpAsync.ICacheHttpRequestDescriptor requestDescriptor)
		{
			if (requestDescriptor == null) return;

			if (string.IsNullOrEmpty(requestDescriptor.BaseUri) &&
				!requestDescriptor.Uri.StartsWith(BaseUriAsString))
			{
				requestDescriptor.BaseUri = BaseUriAsString;
			}
		}

		/// <summary>
		/// Uses a cache duration of 50 milliseconds.
		/// </summary>
		public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken, bool intelligentCacheUsage)
		{
			return SendAsync(request, cancellationToken, intelligentCacheUsage, 50);
		}

		/// <summary>
		/// The raw request is wrapped as a descriptor with string as target type, no formatter or
		/// serialization settings, and no static-database storage. The caller gets the inner
		/// response message, or null when the facade returned no descriptor.
		/// </summary>
		public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken, bool intelligentCacheUsage, int cacheDurationInMilliSeconds)
		{
			var cacheRequestDescriptor = new Apps.Core.WebApi.CacheHttpAsync.CacheHttpRequestDescriptor(
				request.RequestUri.ToString(),
				cacheDurationInMilliSeconds,
				typeof(string),
				request.Method,
				null,
				null,
				false,
				request);

            EnsureBaseUriIsSet(cacheRequestDescriptor);

            var cacheResponse = await HandleAsync(() => _httpClient.SendAsync(cacheRequestDescriptor, cancellationToken, intelligentCacheUsage));
			return cacheResponse?.HttpResponseMessage;
		}

		#endregion

		/// <summary>
		/// Runs before every request: the token service performs its handshake, and its current
		/// token is then written into the X-Client header of this client's facade.
		/// </summary>
		private async Task EnsureHandshakeAsync()
		{
			await _tokenService.HandshakeAsync().ConfigureAwait(false);

			_httpClient.AddOrUpdateTokenToXClientHeader(_tokenService.Token);
		}

		/// <summary>
		/// The two generic overloads differ only in what the request delegate returns; a null
		/// response gives the deserializer a null message.
		/// </summary>
		private async Task<T> HandleAsync<T>(Func<Task<Apps.Core.WebApi.CacheHttpAsync.HttpResponseDescriptor>> taskCaller, SerializationCustomizationSettings serializationCustomizationSettings = null, bool force = false)
        {

            var response = await HandleAsync(taskCaller, force).ConfigureAwait(false);

            return await _jsonHelper.DeserializeResponseAsync<T>(response?.HttpResponseMessage, serializationCustomizationSettings).ConfigureAwait(false);
		}

		private async Task<T> HandleAsync<T>(Func<Task<HttpResponseMessage>> taskCaller, SerializationCustomizationSettings serializationCustomizationSettings = null, bool force = false)
		{
			var response = await HandleAsync(taskCaller, force).ConfigureAwait(false);

			return await _jsonHelper.DeserializeResponseAsync<T>(response, serializationCustomizationSettings).ConfigureAwait(false);
		}

        /// <summary>
        /// Order matters here: the handshake must finish before the call so the header holds the
        /// token, and the token update reads the response that the call returned.
        /// </summary>
        private async Task<Apps.Core.WebApi.CacheHttpAsync.HttpResponseDescriptor> HandleAsync(Func<Task<Apps.Core.WebApi.CacheHttpAsync.HttpResponseDescriptor>> taskCaller, bool force = false)
        {
            await EnsureHandshakeAsync();

            var response = await taskCaller();

            _tokenService.UpdateToken(response?.HttpResponseMessage, force);

            return response;
        }

        private async Task<HttpResponseMessage> HandleAsync(Func<Task<HttpResponseMessage>> taskCaller, bool force = false)
		{
			await EnsureHandshakeAsync();

			// Unlike the descriptor overload, this one starts the delegate on the thread pool
			// through Task.Run.
			var response = await Task.Run(taskCaller).ConfigureAwait(false);

			_tokenService.UpdateToken(response, force);

            return response;
		}
	}
}
