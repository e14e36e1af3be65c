/*
 * Resolves a batch of request descriptors into JSON contents. It uses stored JSON where the
 * cachable proxy has some and fetches the rest over HTTP, either as one multipart batch request or
 * as separate concurrent requests. SendAsync keeps three aligned lists: the messages to send,
 * their positions in the batch, and one content slot per descriptor. Responses come back as a
 * queue in send order and are matched to positions by walking the batch a second time. A failed
 * response gets one resend through a fresh API client, and successful content is stored through
 * the proxy before filling its slot. Exceptions go to the error handler instead of propagating, so
 * a descriptor that could not be resolved leaves a null slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure;
using Apps.Core.Log;
using Apps.Core.Tasks;
using Apps.Core.WebApi.CacheHttpAsync;
using Apps.Core.WebApi.SystemNetHttp;

namespace Apps.Core.WebApi.BatchRequests
{
    public abstract class BatchRequestApiClient : IBatchRequestApiClient
    {
        private readonly IApiClientFactory _apiClientFactory;
        private readonly ICachableApiClientProxy _cachableApiClientProxy;
        private readonly HttpRequestMessageFactory _httpRequestMessageFactory;
        private readonly IErrorHandler _errorHandler;
        private readonly HttpResponseMessageHelper _httpResponseMessageHelper;
        private readonly IAsyncHelper _asyncHelper;

        /// <summary>
        /// Consulted only when two or more requests need sending, because a single request always
        /// goes out on its own; derived classes can override it to ignore the setting.
        /// </summary>
        protected virtual bool UseBatchRequests { get { return Settings.EnableBatchRequest; } }

        protected BatchRequestApiClient(IApiClientFactory apiClientFactory,
                                        ICachableApiClientProxy cachableApiClientProxy,
                                        IErrorHandler errorHandler,
                                        IAsyncHelper asyncHelper)
        {
            _apiClientFactory = apiClientFactory;
            _errorHandler = errorHandler;
            _asyncHelper = asyncHelper;

            // Built once from the factory's BaseUri, so every relative URI in a batch resolves
            // against the base address the factory had at construction.
            _httpRequestMessageFactory = new HttpRequestMessageFactory(_apiClientFactory.BaseUri);
            _cachableApiClientProxy = cachableApiClientProxy;
            _httpResponseMessageHelper = new HttpResponseMessageHelper();
        }

        /// <summary>
        /// Returns null if cancellation is seen at either checkpoint. Otherwise it returns one slot
        /// per descriptor in batch order. The batch is enumerated twice, so it must yield the same
        /// items in the same order both times.
        /// </summary>
        public virtual async Task<BatchRequestResponse> SendAsync(IBatchRequest batchRequest, CancellationToken cancellationToken, bool forceRefresh = false)
        {
            var requestsToSend = new List<HttpRequestMessage>();
            var requestPositions = new List<int>();
            var batchRequestResponseContents = new List<BatchRequestResponseJsonContent>();

            var position = 0;
            foreach (var prd in batchRequest)
            {
                string json = null;
                var relativeUri = prd.FormatRelativeUri();
                // With forceRefresh set, storage is not consulted, so every descriptor is fetched
                // and the same flag is passed on to the individual sends.
                if (!forceRefresh)
                    json = await GetStoredJsonAsync(prd, cancellationToken).ConfigureAwait(false);

                // An empty stored value counts as a miss, just like null.
                if (string.IsNullOrEmpty(json))
                {
                    var msg = _httpRequestMessageFactory.Create(HttpMethod.Get, relativeUri);
                    requestsToSend.Add(msg);
                    // Example: for four descriptors where only 0 and 2 are stored, requestsToSend
                    // holds two messages, requestPositions is [1, 3] and the slots are [json0,
                    // null, json2, null].
                    requestPositions.Add(position);
                    // The null placeholder keeps slot indexes equal to batch positions, so the
                    // second loop can fill a slot by containerIndex.
                    batchRequestResponseContents.Add(null);
                }
                else
                {
                    batchRequestResponseContents.Add(new BatchRequestResponseJsonContent(json, prd.SerializationCustomizationSettings));
                }

                position++;
            }

            if (cancellationToken.IsCancellationRequested)
                return null;

            Queue<HttpResponseMessage> responseMessages = null;
            switch (requestsToSend.Count) 
            {
                case 0:
                    responseMessages = null;
                    break;

                case 1:
                    // A lone request is sent directly whatever UseBatchRequests says.
                    responseMessages = await CreateAndSendRequestsAsync(requestsToSend, cancellationToken, forceRefresh).ConfigureAwait(false);
                    break;

                default:
                    if (UseBatchRequests)
                        responseMessages = await CreateAndSendBatchRequestAsync(requestsToSend, cancellationToken).ConfigureAwait(false);
                    else
                        responseMessages = await CreateAndSendRequestsAsync(requestsToSend, cancellationToken, forceRefresh).ConfigureAwait(false);
                    break;
            }

            // Responses are used only when their count equals the number sent. A short queue, such
            // as one from a failed or partly read multipart response, is discarded whole, and
            // every fetched slot stays null. With nothing to send the queue is null and this block
            // is skipped.
            if (responseMessages != null && responseMessages.Any() && responseMessages.Count == requestsToSend.Count)
            {
                if (cancellationToken.IsCancellationRequested)
                    return null;

                var containerIndex = 0;
                foreach (var prd in batchRequest)
                {
                    try
                    {
                        // Positions served from storage consume no response; the finally block
                        // still advances containerIndex.
                        if (!requestPositions.Contains(containerIndex)) 
                            continue;

                        var relativeUri = prd.FormatRelativeUri();
                        if (!responseMessages.Any())
                            break;

                        // The queue is in requestsToSend order, which is also requestPositions
                        // order, so the nth dequeued response belongs to the nth position needing
                        // a fetch.
                        var responseMessage = responseMessages.Dequeue();
                        if (responseMessage == null) 
                            continue;

                        if (!_httpResponseMessageHelper.EnsureResponseSuccessStatusCodeWithoutException(responseMessage, null, true))
                        {
                            // IndexOf maps the batch position back to the request's index in
                            // requestsToSend. For example, position 3 with positions [1, 3] is
                            // request 1.
                            responseMessage = await GetSecondChanceResponse(cancellationToken, requestsToSend, requestPositions.IndexOf(containerIndex)).ConfigureAwait(false);
                            if (responseMessage == null || !_httpResponseMessageHelper.EnsureResponseSuccessStatusCodeWithoutException(responseMessage, null, true))
                                continue;
                        }

                        // The content is stored under the formatted relative URI with the
                        // descriptor's cache duration, and the JSON returned by the proxy is what
                        // fills the slot.
                        var json = await StoreJsonHttpContentAsync(relativeUri, prd.CacheDurationInMilliSeconds, responseMessage).ConfigureAwait(false);
                        if (string.IsNullOrEmpty(json))
                            continue;

                        batchRequestResponseContents[containerIndex] = new BatchRequestResponseJsonContent(json, prd.SerializationCustomizationSettings);
                    }
                    catch (Exception ex)
                    {
                        // A failure on one descriptor is reported, and the loop moves on to the
                        // next descriptor with its slot left null.
                        _errorHandler.HandleSafely(ex);
                    }
                    finally
                    {
                        containerIndex++;
                    }
                }
            }

            return new BatchRequestResponse(batchRequestResponseContents, _errorHandler);
        }

        /// <summary>
        /// Overridable variant that takes the URI and duration from the descriptor carried by the
        /// response descriptor.
        /// </summary>
        protected virtual Task<string> StoreJsonHttpContentAsync(HttpResponseDescriptor httpResponseDescriptor)
        {
            return _cachableApiClientProxy.StoreJsonHttpContentAsync(httpResponseDescriptor.HttpRequestDescriptor.FormatRelativeUri(), httpResponseDescriptor.HttpRequestDescriptor.CacheDurationInMilliSeconds, httpResponseDescriptor.HttpResponseMessage.Content);
        }

        /// <summary>
        /// A null response passes null content to the proxy.
        /// </summary>
        public Task<string> StoreJsonHttpContentAsync(string relativeUri, int durationInMilliSeconds, HttpResponseMessage response)
        {
            return _cachableApiClientProxy.StoreJsonHttpContentAsync(relativeUri, durationInMilliSeconds, response?.Content);
        }

        /// <summary>
        /// Overridable hook for where stored JSON is read from. SendAsync treats null or an empty
        /// string as a cache miss.
        /// </summary>
        protected virtual Task<string> GetStoredJsonAsync(IHttpRequestDescriptor prd, CancellationToken cancellationToken)
        {
            return _cachableApiClientProxy.GetStoredJsonAsync(prd, cancellationToken);
        }
        
        /// <summary>
        /// This method will send a single web request once more in case of an unsuccessful response
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="requestsToSend"></param>
        /// <param name="j"></param>
        /// <returns></returns>
        private async Task<HttpResponseMessage> GetSecondChanceResponse(CancellationToken cancellationToken, List<HttpRequestMessage> requestsToSend, int j)
        {
            // An index outside the list yields null, and the caller then skips that position.
            if (requestsToSend.ElementAtOrDefault(j) == null)
                return null;

            try
            {
                var request = requestsToSend[j];
                var api = _apiClientFactory.Create();
                var retrievedResponseMessage = await api.SendAsync(request, cancellationToken, true, 0);
                return retrievedResponseMessage;
            }
            catch (Exception ex)
            {
                _errorHandler.HandleSafely(ex);
            }

            return null;
        }

        /// <summary>
        /// Wraps all requests in one multipart message, sends it once, and parses each part of the
        /// multipart reply as a response in order. On cancellation or any error the queue may be
        /// partial or empty, and SendAsync then rejects it by count.
        /// </summary>
        protected virtual async Task<Queue<HttpResponseMessage>> CreateAndSendBatchRequestAsync(List<HttpRequestMessage> requests, CancellationToken cancellationToken)
        {
            Queue<HttpResponseMessage> httpResponseMessages = new Queue<HttpResponseMessage>();
            try
            {
                using (var batchRequestMessage = _httpRequestMessageFactory.CreateBatchRequestMessage(requests))
                {
                    using (var batchResponseMessage = await _apiClientFactory.Create().SendAsync(batchRequestMessage, cancellationToken, false).ConfigureAwait(false))
                    {
                        if (batchResponseMessage?.Content != null)
                        {
                            try
                            {
                                // Cancellation before parsing returns the empty queue, and a
                                // cancellation during parsing returns whatever has been parsed so
                                // far.
                                if (cancellationToken.IsCancellationRequested) return httpResponseMessages;
                                var batchResponseContents = await batchResponseMessage.Content.ReadAsMultipartAsync(cancellationToken).ConfigureAwait(false);
                                foreach (var httpContent in batchResponseContents.Contents)
                                {
                                    var httpResponse = await httpContent.ReadAsHttpResponseMessageAsync().ConfigureAwait(false);
                                    httpResponseMessages.Enqueue(httpResponse);
                                }
                            }
                            catch (TaskCanceledException)
                            {
                            }
                        }
                    } // batchResponseMessage
                } // batchRequestMessage
            }
            catch (Exception ex)
            {
                _errorHandler.HandleSafely(ex);
            }

            return httpResponseMessages;
        }

        /// <summary>
        /// Sends each request separately instead of as a single batch request.
        /// </summary>
        /// <param name="requests"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="forceRefresh"></param>
        /// <returns></returns>
        protected virtual async Task<Queue<HttpResponseMessage>> CreateAndSendRequestsAsync(List<HttpRequestMessage> requests, CancellationToken cancellationToken, bool forceRefresh)
        {
            Queue<HttpResponseMessage> httpResponseMessages = new Queue<HttpResponseMessage>();
            List<HttpResponseMessage> responses = null;
            try
            {
                if (requests.Count > 1)
                {
                    var responsesTasks = new List<Task<HttpResponseMessage>>();

                    foreach (var rq in requests)
                    {
                        var requestMessage = rq;
                        var tsk = _apiClientFactory
                            .Create()
                            .SendAsync(requestMessage, cancellationToken, forceRefresh);

                        responsesTasks.Add(tsk);
                    }

                    responses = await _asyncHelper.WhenAllWithTimeoutAsync(responsesTasks, cancellationToken);
                }
                else if (requests.Count == 1)
                {
                    var response = await _apiClientFactory
                        .Create()
                        .SendAsync(requests[0], cancellationToken, forceRefresh);

                    responses = new List<HttpResponseMessage> {response};
                }
            }
            catch (Exception ex)
            {
                _errorHandler.HandleSafely(ex);
            }
            finally
            {
                // Runs even after an exception, but the list is only assigned once the awaited
                // call returns, so a failure before that yields an empty queue.
                if (responses != null)
                {
                    foreach (HttpResponseMessage responseMessage in responses)
                    {
                        httpResponseMessages.Enqueue(responseMessage);
                    }
                }
            }

            return httpResponseMessages;
        }
    }
}
