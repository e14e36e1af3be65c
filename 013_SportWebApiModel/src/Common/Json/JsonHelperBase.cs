/*
 * Wraps Json.NET with settings that are built again on every call, adding the converters the
 * caller passes. The async variants either run the synchronous work on the thread pool or first
 * read an HTTP body. DeserializeResponseAsync goes through the overridable
 * DeserializeContentAsync, so an override there also applies to responses.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Sport.Common.Json
{
    /// <summary>
    /// JSON reading and writing of the API models, with the converters that a request asks for.
    /// </summary>
    public abstract class JsonHelperBase
    {
        protected virtual JsonSerializerSettings CreateSettings(SerializationCustomizationSettings customizationSettings)
        {
            var settings = new JsonSerializerSettings();
            // With null customization the settings are Json.NET's defaults, with no extra
            // converters.
            if (customizationSettings != null)
            {
                foreach (var converter in customizationSettings.JsonConverters)
                {
                    settings.Converters.Add(converter);
                }
            }

            return settings;
        }

        public string SerializeObject(object value, SerializationCustomizationSettings serializationCustomizationSettings = null)
        {
            return JsonConvert.SerializeObject(value, CreateSettings(serializationCustomizationSettings));
        }

        public Task<string> SerializeObjectAsync(object value, SerializationCustomizationSettings serializationCustomizationSettings = null)
        {
            // Task.Run moves serialization to a thread-pool thread, so a large model does not hold
            // up the calling thread.
            return Task.Run(() => SerializeObject(value, serializationCustomizationSettings));
        }

        public virtual T DeserializeObject<T>(string value, SerializationCustomizationSettings deserializationCustomizationSettings = null)
        {
            return JsonConvert.DeserializeObject<T>(value, CreateSettings(deserializationCustomizationSettings));
        }

        public Task<T> DeserializeObjectAsync<T>(string value, SerializationCustomizationSettings deserializationCustomizationSettings = null)
        {
            return Task.Run(() => DeserializeObject<T>(value, deserializationCustomizationSettings));
        }

        public virtual async Task<T> DeserializeContentAsync<T>(HttpContent content, SerializationCustomizationSettings deserializationCustomizationSettings = null)
        {
            var json = await content.ReadAsStringAsync().ConfigureAwait(false);
            // Calls JsonConvert directly rather than DeserializeObject, so an override of
            // DeserializeObject does not change what is read here.
            return JsonConvert.DeserializeObject<T>(json, CreateSettings(deserializationCustomizationSettings));
        }

        public async Task<T> DeserializeResponseAsync<T>(HttpResponseMessage response, SerializationCustomizationSettings deserializationCustomizationSettings = null)
        {
            // A null response, or one with no content, gives default(T), which is null for
            // reference types, instead of throwing.
            if (response?.Content == null)
            {
                return default(T);
            }

            return await DeserializeContentAsync<T>(response.Content, deserializationCustomizationSettings).ConfigureAwait(false);
        }
    }
}
