/*
 * Immutable pair of a JSON string and the serialization settings needed to deserialize it; it is
 * one slot of a batch response.
 */
using Sport.Common.Json;

namespace Apps.Core.WebApi.BatchRequests
{
    public class BatchRequestResponseJsonContent
    {
        private readonly string _json;
        private readonly SerializationCustomizationSettings _serializationCustomizationSettings;

        public BatchRequestResponseJsonContent(string json, SerializationCustomizationSettings serializationCustomizationSettings)
        {
            _json = json;
            _serializationCustomizationSettings = serializationCustomizationSettings;
        }

        public string Json { get { return _json; } }
        public SerializationCustomizationSettings SerializationCustomizationSettings { get { return _serializationCustomizationSettings; } }
    }
}
