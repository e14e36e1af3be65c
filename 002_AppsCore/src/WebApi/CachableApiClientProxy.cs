/*
 * Fetches JSON for a request descriptor, serving it from timestamped storage when present and
 * otherwise from the web API, and writes successful response bodies back to that storage keyed by
 * the formatted relative URI. GetAsync checks storage unless forceRefresh is set, then
 * GetFromWebApi tries a request with intelligent cache usage and, if that yields nothing, repeats
 * it without. Each network attempt goes through GetAsyncInternal, which picks the client send
 * overload by descriptor type and turns exceptions into a null result. GetAsync<T> adds
 * deserialization on top, and GetNoStoreJsonAsync reads a response without touching storage.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Log;
using Apps.Core.WebApi.CacheHttpAsync;
using Apps.Core.WebApi.SystemNetHttp;

namespace Apps.Core.WebApi
{
    public class CachableApiClientProxy : ICachableApiClientProxy
    {
        private readonly ITimestampedDataStorage _timestampedDataStorage;
        private readonly IApiClientFactory _apiClientFactory;
        private readonly HttpRequestMessageFactory _httpRequestMessageFactory;
        private readonly JsonHelper _jsonHelper;
        private readonly ILogger _logger;

        public CachableApiClientProxy(IApiClientFactory apiClientFactory, ITimestampedDataStorage timestampedData, ILogger logger)
        {
            _apiClientFactory = apiClientFactory;
            _timestampedDataStorage = timestampedData;
            _jsonHelper = new JsonHelper();
            // The base URI is read once here and held by the request message factory for every GET
            // and batch request this proxy builds.
            _httpRequestMessageFactory = new HttpRequestMessageFactory(_apiClientFactory.BaseUri);
            _logger = logger;
        }

        public IApiClient CreateApiClient()
        {
            return _apiClientFactory.Create();
        }

        public Task<string> GetStoredJsonAsync(IHttpRequestDescriptor prd, CancellationToken cancellationToken)
        {
            return _timestampedDataStorage.GetStoredJsonAsync(prd.FormatRelativeUri(), cancellationToken);
        }

        //Internal use - may wanna make it protected
        public async Task<string> StoreJsonHttpContentAsync(string uri, int durationInMilliSeconds, HttpContent httpContent)
        {
            // A null content yields null rather than an empty string, and callers treat both as no
            // data.
            if (httpContent == null)
                return null;

            var json = await httpContent.ReadAsStringAsync().ConfigureAwait(false);

            // Empty bodies and the exact generic error-message payload are handed back to the
            // caller but never written to storage.
            if (string.IsNullOrEmpty(json) || json.Equals("{\"message\":\"An error has occurred.\"}"))
            {
                return json;
            }

            try
            {
                var key = uri;
                // An empty key skips storing, yet the body read above is still returned.
                if (!string.IsNullOrEmpty(key))
                {
                    await _timestampedDataStorage.StoreJsonAsync(key, durationInMilliSeconds, json)
                        .ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                // A storage failure is only logged; the JSON already read is still returned, so
                // the fetch itself does not fail.
                _logger.LogError(ex);
            }

            return json;
        }

        public Task<string> TryToResurectJsonHttpContentFromCacheAsync(IHttpRequestDescriptor prd, CancellationToken cancellationToken)
        {
            return _timestampedDataStorage.ResurectStoredJsonAsync(prd.FormatRelativeUri(), prd.CacheDurationInMilliSeconds, cancellationToken);
        }

        public async Task<string> GetAsync(IHttpRequestDescriptor prd, CancellationToken cancellationToken, bool forceRefresh = false)
        {
            if (cancellationToken.IsCancellationRequested)
                return null;

            if (!forceRefresh)
            {
                // With forceRefresh false, any non-empty stored JSON ends the call without
                // touching the network.
                var json = await GetStoredJsonAsync(prd, cancellationToken).ConfigureAwait(false);
                if (!string.IsNullOrEmpty(json))
                {
                    return json;
                }
            }

            var fetchedJson = await GetFromWebApi(prd, cancellationToken).ConfigureAwait(false);
            // An empty fetch result is normalised to null.
            return !string.IsNullOrEmpty(fetchedJson) ? fetchedJson : null;
        }

        private async Task<string> GetFromWebApi(IHttpRequestDescriptor prd, CancellationToken cancellationToken)
        {
            var json = await GetAsyncSmart(prd, cancellationToken).ConfigureAwait(false);
            if (!string.IsNullOrEmpty(json))
            {
                return json;
            }
            // When the first attempt gives nothing, a second request is sent with intelligent
            // cache usage turned off, so one call can issue two network requests.
            json = await GetAsyncDummy(prd, cancellationToken).ConfigureAwait(false);
            return json;
        }

        private async Task<string> GetAsyncSmart(IHttpRequestDescriptor prd, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
                return null;

            var response = await GetAsyncInternal(prd, cancellationToken, true).ConfigureAwait(false);

            if (response?.HttpResponseMessage == null)
                return null;

            if (cancellationToken.IsCancellationRequested)
                return null;

            // A success status stores and returns the body; any other status gives null here and
            // falls through to the 304 check.
            var json = await StoreIfConsistentResult(response).ConfigureAwait(false);
            if (!string.IsNullOrEmpty(json))
            {
                return json;
            }

            if (cancellationToken.IsCancellationRequested)
                return null;

            // A 304 Not Modified carries no new body, so the stored entry for this URI is
            // resurrected from storage using the descriptor's cache duration instead.
            if (response.HttpResponseMessage?.StatusCode == System.Net.HttpStatusCode.NotModified)
            {
                json = await TryToResurectJsonHttpContentFromCacheAsync(prd, cancellationToken).ConfigureAwait(false);
                if (!string.IsNullOrEmpty(json))
                {
                    return json;
                }
            }

            return null;
        }

        private async Task<string> GetAsyncDummy(IHttpRequestDescriptor prd, CancellationToken cancellationToken)
        {
            var response = await GetAsyncInternal(prd, cancellationToken, false).ConfigureAwait(false);
            // Unlike GetAsyncSmart there is no cancellation check or 304 handling; only a success
            // status yields JSON.
            var storedJson = await StoreIfConsistentResult(response).ConfigureAwait(false);
            return storedJson;
        }

        private async Task<string> StoreIfConsistentResult(HttpResponseDescriptor responseDescriptor)
        {
            if (responseDescriptor?.HttpResponseMessage == null)
                return null;

            // Intelligent caching (only with ETAG).
            if (responseDescriptor.HttpResponseMessage.IsSuccessStatusCode)
            {
                // The storage key is the formatted relative URI, the same key GetStoredJsonAsync
                // and the resurrect call read, so all three must agree on FormatRelativeUri.
                var json = await StoreJsonHttpContentAsync(responseDescriptor.HttpRequestDescriptor.FormatRelativeUri(), responseDescriptor.HttpRequestDescriptor.CacheDurationInMilliSeconds, responseDescriptor.HttpResponseMessage.Content).ConfigureAwait(false);
                return json;
            }

            return null;
        }

        private async Task<HttpResponseDescriptor> GetAsyncInternal(IHttpRequestDescriptor prd, CancellationToken cancellationToken, bool intelligentCacheUsage)
        {
            try
            {
                var proxy = CreateApiClient();

                // We "claim" that we're only gonna be having Get Requests to CDN!
                var cacheDescriptor = prd as ICacheHttpRequestDescriptor;
                // Descriptors implementing ICacheHttpRequestDescriptor are passed to the client as
                // they are and it returns the response descriptor itself; any other descriptor
                // gets a plain GET built from the formatted URI.
                if (cacheDescriptor != null)
                {
                    var responseDescriptor = await proxy.SendAsync(cacheDescriptor, cancellationToken, intelligentCacheUsage).ConfigureAwait(false);
                    return responseDescriptor;
                }
                {
                    // This block runs only when the cast fails, since the branch above always
                    // returns.
                    var httpRequestMessage = _httpRequestMessageFactory.Create(HttpMethod.Get, prd.FormatRelativeUri());
                    var response = await proxy.SendAsync(httpRequestMessage, cancellationToken, intelligentCacheUsage).ConfigureAwait(false);
                    // The original descriptor is kept with the response so StoreIfConsistentResult
                    // can derive the storage key and duration from it.
                    var responseDescriptor = new HttpResponseDescriptor() { HttpResponseMessage = response, HttpRequestDescriptor = prd };
                    return responseDescriptor;
                }
            }
            catch (Exception ex)
            {
                // Any failure creating the client or sending is logged and reaches callers as a
                // null descriptor.
                _logger.LogError(ex);
            }

            return null;
        }

        public async Task<T> GetAsync<T>(IHttpRequestDescriptor prd, CancellationToken cancellationToken, bool forceRefresh = false)
        {
            try
            {
                if (cancellationToken.IsCancellationRequested)
                    return default(T);

                var json = await GetAsync(prd, cancellationToken, forceRefresh).ConfigureAwait(false);

                // A body of the literal text null is treated like no data and yields default(T),
                // for example null for a reference type or 0 for int.
                if (string.IsNullOrEmpty(json) || json == "null")
                    return default(T);

                var result = await _jsonHelper.DeserializeObjectAsync<T>(json, prd.SerializationCustomizationSettings).ConfigureAwait(false);

                return result;
            }
            catch (Exception ex)
            {
                // Failures anywhere in fetching or deserializing are logged and turned into
                // default(T), so callers see an error the same way as an empty result.
                _logger.LogError(ex);
            }

            return default(T);
        }

        //No caching see comment at IApiClientProxy interface declaration
        public async Task<string> GetNoStoreJsonAsync(IHttpRequestDescriptor prd, CancellationToken cancellationToken)
        {
            var response = await GetAsyncInternal(prd, cancellationToken, false).ConfigureAwait(false);

            if (response?.HttpResponseMessage == null)
                return null;

            // The body is read whatever the status code, so error responses are returned as text
            // too.
            var json = await (response.HttpResponseMessage?.Content.ReadAsStringAsync()).ConfigureAwait(false);

            return json;
        }
    }
}
