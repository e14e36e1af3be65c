/*
 * Sends API calls relative to one base URI and wraps each reply in an HttpResponseDescriptor.
 * Every public call ends up in CallApiAsync(ICacheHttpRequestDescriptor, ...), which applies the
 * shared headers from IHttpHelper, adds an If-None-Match ETag when smart cache usage is on, and
 * checks connectivity. It then lets GetResponseAsync send GETs through CacheAsyncClient and other
 * methods through a lazily created HttpClientWrapper. Replies are checked by
 * HttpResponseMessageHelper, and ETags are remembered per request URI only for smart cache calls.
 * Failures go to IErrorHandler and are then rethrown, turned into a status exception, or end in a
 * null result, depending on their type.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Log;
using Apps.Core.WebApi.CacheHttpAsync;
using Sport.Common.Json;

namespace Apps.Core.WebApi
{
    public sealed class HttpClientFacade
    {
        private readonly Uri _baseUri;
        private readonly IErrorHandler _errorHandler;
        private readonly IHttpHelper _httpHelper;
        private readonly INetworkConnectionService _networkConnectionService;
        private readonly HttpResponseMessageHelper _httpResponseMessageHelper;
        private readonly JsonHelper _jsonHelper;
        private readonly CacheAsyncClient _cacheAsyncClient;

        private IHttpClientWrapper _clientWrapper;

        /// <summary>
        /// Created through IHttpHelper on first use, which only happens for non-GET requests,
        /// because GETs go through CacheAsyncClient.
        /// </summary>
        private IHttpClientWrapper ClientWrapper => _clientWrapper ?? (_clientWrapper = _httpHelper.CreateHttpClient(_baseUri));

        private const string IfNoneMatchHeaderName = "If-None-Match";
        /// <summary>
        /// Last ETag seen for each request URI string; SaveEtag fills and clears it and
        /// AddEtagIfExists reads it.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _etagConcurrentDictionary = new ConcurrentDictionary<string, string>();

        public HttpClientFacade(Uri baseUri, INetworkConnectionService networkConnectionService, IErrorHandler errorHandler, IHttpHelper httpHelper, ILogger logger)
        {
            _baseUri = baseUri;
            _errorHandler = errorHandler;
            _httpHelper = httpHelper;
            _networkConnectionService = networkConnectionService;
            _jsonHelper = new JsonHelper();
            _httpResponseMessageHelper = new HttpResponseMessageHelper();
            _cacheAsyncClient = new CacheAsyncClient(baseUri, _httpHelper, logger);
        }

        public Task<HttpResponseDescriptor> GetAsync(string uri, CancellationToken cancellationToken, bool useRetry = false)
        {
            return CallApiAsync(HttpMethod.Get, uri, cancellationToken, useRetry);
        }

        /// <summary>
        /// Always turns smart cache usage on, so a stored ETag is sent and a 304 reply counts as
        /// success.
        /// </summary>
        public Task<HttpResponseDescriptor> GetAsync(ICacheHttpRequestDescriptor prd, CancellationToken cancellationToken, bool useRetry = false)
        {
            return CallApiAsync(prd, cancellationToken, true, useRetry);
        }

        /// <summary>
        /// Returns null instead of a message when no descriptor came back, for example when the
        /// wrapper skipped the send or cancellation was swallowed during sending.
        /// </summary>
        public async Task<HttpResponseMessage> PostAsync(string relativeUri, object data, CancellationToken cancellationToken)
        {
            var response = await PostAsyncInternal(relativeUri, data, cancellationToken).ConfigureAwait(false);
            return response?.HttpResponseMessage;
        }

        private async Task<HttpResponseDescriptor> PostAsyncInternal(string relativeUri, object data, CancellationToken cancellationToken)
        {
            var dataCasted = await ConvertToHttpContentAsync(data).ConfigureAwait(false);
            return await CallApiAsync(HttpMethod.Post, relativeUri, cancellationToken, false, dataCasted).ConfigureAwait(false);

        }

        public async Task<HttpResponseMessage> PutAsync(string relativeUri, object data, CancellationToken cancellationToken)
        {
            var response = await PutAsyncInternal(relativeUri, data, cancellationToken).ConfigureAwait(false);
            return response?.HttpResponseMessage;
        }

        private async Task<HttpResponseDescriptor> PutAsyncInternal(string relativeUri, object data, CancellationToken cancellationToken)
        {
            return await CallApiAsync(HttpMethod.Put, relativeUri, cancellationToken, false, await ConvertToHttpContentAsync(data).ConfigureAwait(false)).ConfigureAwait(false);
        }

        public async Task<HttpResponseMessage> DeleteAsync(string relativeUri, CancellationToken cancellationToken)
        {
            var response = await DeleteAsyncInternal(relativeUri, cancellationToken).ConfigureAwait(false);
            return response?.HttpResponseMessage;
        }

        private Task<HttpResponseDescriptor> DeleteAsyncInternal(string relativeUri, CancellationToken cancellationToken)
        {
            return CallApiAsync(HttpMethod.Delete, relativeUri, cancellationToken, false);
        }

        public Task<HttpResponseDescriptor> SendAsync(ICacheHttpRequestDescriptor requestDescriptor, CancellationToken cancellationToken, bool smartCacheUsage = false)
        {
            return CallApiAsync(requestDescriptor, cancellationToken, smartCacheUsage, false);
        }

        /// <summary>
        /// Builds a descriptor from the base URI and the relative path, and attaches content only
        /// when it is non-null, so DELETE sends no body. Smart cache usage is always off on this
        /// path.
        /// </summary>
        private async Task<HttpResponseDescriptor> CallApiAsync(HttpMethod httpMethod, string relativeUri, CancellationToken cancellationToken, bool useRetry, HttpContent content = null)
        {
            var httpRequestDesciptor = new CacheHttpRequestDescriptor(_baseUri.ToString(), relativeUri, 0, typeof(string),
                httpMethod);

            if (content != null)
                httpRequestDesciptor.HttpRequestMessage.Content = content;

            return await CallApiAsync(httpRequestDesciptor, cancellationToken, false, useRetry).ConfigureAwait(false);
        }

        private async Task<HttpResponseDescriptor> CallApiAsync(ICacheHttpRequestDescriptor request, CancellationToken cancellationToken, bool smartCacheUsage, bool useRetry)
        {
            HttpResponseDescriptor httpResponse = null;
            try
            {
                // Headers are applied before the connectivity check, and the stored ETag is added
                // only for smart cache calls.
                _httpHelper.AddOrUpdateHeaders(request.HttpRequestMessage);

                if (smartCacheUsage)
                {
                    AddEtagIfExists(request.HttpRequestMessage);
                }

                // An offline call fails before anything is sent; the exception is reported and
                // rethrown to the caller.
                if (!_networkConnectionService.IsConnected())
                {
                    throw new NoActiveConnectionException();
                }

                request.CancellationToken = cancellationToken;


                httpResponse = await GetResponseAsync(request, useRetry).ConfigureAwait(false);

                // A null response passes this check silently, while a non-success one throws into
                // the generic catch below. The ETag is saved only after the check passes, so a
                // failed reply never replaces a stored tag.
                _httpResponseMessageHelper.EnsureResponseSuccessStatusCode(httpResponse?.HttpResponseMessage, request?.HttpRequestMessage, smartCacheUsage);
                if (smartCacheUsage)
                {
                    SaveEtag(httpResponse?.HttpResponseMessage, request?.HttpRequestMessage);
                }
            }
            catch (ObjectDisposedException)
            {

            }
            catch (NoActiveConnectionException ex)
            {
                // Cancellation below propagates without reporting, while an
                // ObjectDisposedException above is swallowed and the current response, possibly
                // null, is returned.
                _errorHandler.Handle(ex);
                throw;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
                // After reporting, the status check runs again: a non-success response throws a
                // new HttpUnsuccessResponseException to the caller, while a null response lets the
                // method return null.
                _httpResponseMessageHelper.EnsureResponseSuccessStatusCode(httpResponse?.HttpResponseMessage, request?.HttpRequestMessage, smartCacheUsage);
            }

            return httpResponse;
        }

        /// <summary>
        /// A WebException is retried once when useRetry is set, and the retry passes false, so
        /// there are at most two attempts. With no retry, or when the retry hits a WebException
        /// too, the result is null, as it is on cancellation.
        /// </summary>
        private async Task<HttpResponseDescriptor> GetResponseAsync(ICacheHttpRequestDescriptor request, bool useRetry)
        {
            try
            {
                if (request.HttpMethod == HttpMethod.Get)
                {
                    return await _cacheAsyncClient.CachedSendAsync(request);
                }
                var httpResponseMessage = await ClientWrapper.SendAsync(request.HttpRequestMessage, request.CancellationToken);
                return new HttpResponseDescriptor
                {
                    HttpResponseMessage = httpResponseMessage,
                    HttpRequestDescriptor = request
                };
            }
            catch (WebException)
            {
                if (useRetry)
                {
                    var httpResponseDescriptor = await GetResponseAsync(request, false).ConfigureAwait(false);
                    return httpResponseDescriptor;
                }
            }
            catch (OperationCanceledException)
            {

            }
            catch (Exception ex)
            {
                // Tags the exception with the request URI, the method and the request's text form,
                // which includes its headers, then rethrows it to CallApiAsync.
                ex.Data["Request"] = request?.HttpRequestMessage?.RequestUri;
                ex.Data["Method"] = request?.HttpRequestMessage?.Method?.ToString();
                ex.Data["Headers"] = request?.HttpRequestMessage?.ToString();
                throw;
            }

            return null;
        }

        /// <summary>
        /// Does nothing unless a non-empty ETag is stored for the exact request URI string. The old
        /// If-None-Match is removed first because Add would append a second value instead of
        /// replacing it.
        /// </summary>
        private void AddEtagIfExists(HttpRequestMessage request)
        {
            if (!_etagConcurrentDictionary.TryGetValue(request.RequestUri.ToString(), out var etagValue)) return;

            if (string.IsNullOrEmpty(etagValue)) return;
            if (request.Headers == null) return;

            request.Headers.Remove(IfNoneMatchHeaderName);
            request.Headers.Add(IfNoneMatchHeaderName, etagValue);
        }

        /// <summary>
        /// Keeps the response's ETag for the request URI, or drops the stored one when the response
        /// has none, so a tag from an older reply is not sent again. Tag holds the quoted value,
        /// which If-None-Match can carry as it is.
        /// </summary>
        private void SaveEtag(HttpResponseMessage response, HttpRequestMessage request)
        {
            if (response?.Headers == null) return;

            var etag = response.Headers.ETag;

            var key = request.RequestUri.ToString();

            if (!string.IsNullOrEmpty(etag?.Tag))
            {
                _etagConcurrentDictionary[key] = etag.Tag;
            }
            else
            {
                _etagConcurrentDictionary.TryRemove(key, out _);
            }
        }

        /// <summary>
        /// Changes the shared header set that CallApiAsync applies to every later request.
        /// </summary>
        public void AddOrUpdateTokenToXClientHeader(Token token)
        {
            _httpHelper.AddOrUpdateTokenToXClientHeaderCollection(token);
        }

        /// <summary>
        /// Null data gives no body, and HttpContent passes through unchanged; anything else becomes
        /// UTF-8 application/json. An empty serialization, or a serialization error (which is
        /// reported), also gives null, so the request is sent without a body.
        /// </summary>
        private async Task<HttpContent> ConvertToHttpContentAsync(object data)
        {
            try
            {
                if (data == null) return null;
                if (data is HttpContent content) return content;

                var serializedData = await _jsonHelper.SerializeObjectAsync(data).ConfigureAwait(false);
                if (string.IsNullOrEmpty(serializedData))
                    return null;
                return new StringContent(serializedData, Encoding.UTF8, "application/json");
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }

            return null;
        }
    }
}
