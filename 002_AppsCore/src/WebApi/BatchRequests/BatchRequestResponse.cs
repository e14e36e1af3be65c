/*
 * Holds the per-position JSON slots produced for a batch and deserializes one slot on demand,
 * using the serialization settings stored with that slot.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;

namespace Apps.Core.WebApi.BatchRequests
{
    public class BatchRequestResponse
    {
        private readonly List<BatchRequestResponseJsonContent> _batchRequestResponseContents;
        private readonly IErrorHandler _errorHandler;
        private readonly JsonHelper _jsonHelper;

        public BatchRequestResponse(List<BatchRequestResponseJsonContent> batchRequestResponseContents, IErrorHandler errorHandler)
        {
            _batchRequestResponseContents = batchRequestResponseContents;
            _errorHandler = errorHandler;
            _jsonHelper = new JsonHelper();
        }

        /// <summary>
        /// Read each content and this is called by BatchRequest to get responses
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <param name="index"></param>
        /// <returns></returns>
        public virtual async Task<TResponse> ReadContentAndDeserializeResponseAsync<TResponse>(int index)
        {
            var result = default(TResponse);
            try
            {
                var jsonContent = _batchRequestResponseContents[index];
                if (jsonContent == null) 
                    return result;

                var json = jsonContent.Json;
                if (string.IsNullOrEmpty(json) || json == "null") return result;
                result = await _jsonHelper.DeserializeObjectAsync<TResponse>(json, jsonContent.SerializationCustomizationSettings);
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }

            return result;
        }
    }
}
