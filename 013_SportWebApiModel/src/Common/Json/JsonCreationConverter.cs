/*
 * Reads a JSON object as whichever subtype of T a subclass picks. ReadJson loads the whole object,
 * asks Create for an empty instance, then has the serializer fill in its properties.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Sport.Common.Json
{
    /// <summary>
    /// Reads a JSON object into the concrete type that Create picks from its fields. Writing is
    /// left to the default serializer.
    /// </summary>
    public abstract class JsonCreationConverter<T> : JsonConverter
    {
        protected abstract T Create(Type objectType, JObject jObject);

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // The object is loaded into a JObject first so that Create can look at its fields
            // before anything is consumed. A fresh reader then replays the same object for
            // Populate.
            var jObject = JObject.Load(reader);
            var target = Create(objectType, jObject);
            using (var objectReader = jObject.CreateReader())
            {
                serializer.Populate(objectReader, target);
            }

            return target;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
