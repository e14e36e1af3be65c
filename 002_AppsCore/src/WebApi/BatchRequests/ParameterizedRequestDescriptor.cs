/*
 * A cacheable request descriptor that also carries positional parameters, which the descriptor's
 * URI formatter fills into the relative URI template. Both constructors pass an empty string as
 * the first base argument. The second constructor copies every base setting from an existing
 * descriptor, so one template can be reused with different parameters. The formatted URI is what
 * the batch client requests and stores content under.
 */
using Apps.Core.WebApi.CacheHttpAsync;
using Sport.Common.Json;

namespace Apps.Core.WebApi.BatchRequests
{
    public class ParameterizedRequestDescriptor : CacheHttpRequestDescriptor, IParameterizedRequestDescriptor
    {
        public object[] Parameters { get; }

        public ParameterizedRequestDescriptor(string relativeUri,
                                              int cacheDurationInMilliSeconds,
                                              System.Type responseType,
                                              System.Net.Http.HttpMethod httpMethod = null,
                                              IUriFormatter uriFormatter = null,
                                              SerializationCustomizationSettings serializationCustomizationSettings = null,
                                              bool isCacheStoredInStaticDb = false,
                                              params object[] parameters)
            : base(string.Empty, relativeUri, cacheDurationInMilliSeconds, responseType, httpMethod, uriFormatter, serializationCustomizationSettings, isCacheStoredInStaticDb)
        {
            // When no trailing arguments are given, C# passes an empty array here, not null.
            Parameters = parameters;
        }

        public ParameterizedRequestDescriptor(ICacheHttpRequestDescriptor httpRequestDescriptor,
                                              params object[] parameters)
            : base(string.Empty, httpRequestDescriptor.RelativeUri, 
                                 httpRequestDescriptor.CacheDurationInMilliSeconds, 
                                 httpRequestDescriptor.ResponseType, 
                                 httpRequestDescriptor.HttpMethod, 
                                 httpRequestDescriptor.UriFormatter,
                                 httpRequestDescriptor.SerializationCustomizationSettings,
                                 httpRequestDescriptor.IsCacheStoredInStaticDb)
        {
            Parameters = parameters;
        }

        public override string FormatRelativeUri()
        {
            // Without a formatter the Parameters are ignored and the raw template is returned.
            return UriFormatter == null ? RelativeUri : UriFormatter.FormatRelativeUri(RelativeUri, Parameters);
        }
    }
}
