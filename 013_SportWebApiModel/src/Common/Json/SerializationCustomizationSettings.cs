using System.Collections.Generic;
using Newtonsoft.Json;

namespace Sport.Common.Json
{
    /// <summary>
    /// The converters that a request adds to the default JSON settings.
    /// </summary>
    public class SerializationCustomizationSettings
    {
        private readonly List<JsonConverter> _jsonConverters = new List<JsonConverter>();

        public IList<JsonConverter> JsonConverters
        {
            get { return _jsonConverters; }
        }

        public SerializationCustomizationSettings AddJsonConverter(JsonConverter jsonConverter)
        {
            _jsonConverters.Add(jsonConverter);
            return this;
        }
    }
}
