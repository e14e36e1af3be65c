using System;
using System.Net.Http;
using System.Threading;
using Sport.Common.Json;

namespace Apps.Core.WebApi
{
    public interface IHttpRequestDescriptor
    {
        /// <summary>
        /// The CancellationToken that has been passed to the API call.
        /// </summary>
        CancellationToken CancellationToken { get; set; }

        /// <summary>
        /// Cache lifetime in milliseconds for this request's response.
        /// </summary>
        int CacheDurationInMilliSeconds { get; }

        string RelativeUri { get; }

        /// <summary>
        /// The .NET type of instances that will receive HTTP response data.
        /// </summary>
        Type ResponseType { get; }

        /// <summary>
        /// Returns a URI path containing the current RelativeUri formatted with custom formatter.
        /// If called before request was sent, returns null.
        /// </summary>
        string FormatRelativeUri();

        /// <summary>
        /// The URI request formatter.
        /// </summary>
        IUriFormatter UriFormatter { get; }

        SerializationCustomizationSettings SerializationCustomizationSettings { get; }

        /// <summary>
        /// Whether the prd cache is intended to be stored in static db.
        /// </summary>
        bool IsCacheStoredInStaticDb { get; }

        /// <summary>
        /// Settable request body; stream content cannot be resent once sent.
        /// </summary>
        HttpContent Content { get; set; }
    }
}
