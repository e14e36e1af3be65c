/*
 * Wraps the base JSON deserialization so failures are logged and turned into default(T) instead of
 * propagating to the caller.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Sport.Common.Json;

namespace Apps.Core.WebApi
{
    public class JsonHelper : Sport.Common.Json.JsonHelperBase
    {
        public override T DeserializeObject<T>(string value, SerializationCustomizationSettings deserializationCustomizationSettings = null)
        {
            try
            {
                return base.DeserializeObject<T>(value, deserializationCustomizationSettings);
            }
            catch (Exception ex)
            {
                // The failing input is attached to the exception's Data so the logged error shows
                // the text that could not be parsed.
                ex.Data["DeserializeObject.value"] = value;
                Logger.LogError(ex);
            }
            return default(T);
        }

        public override async Task<T> DeserializeContentAsync<T>(HttpContent content, SerializationCustomizationSettings deserializationCustomizationSettings = null)
        {
            try
            {
                return await base.DeserializeContentAsync<T>(content, deserializationCustomizationSettings).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                // On failure this yields default(T), such as null for a reference type.
                return await Task.FromResult(default(T)).ConfigureAwait(false);
            }
        }
    }
}
