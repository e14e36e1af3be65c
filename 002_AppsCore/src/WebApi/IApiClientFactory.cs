using System;

namespace Apps.Core.WebApi
{
    /// <summary>
    /// Factory to be used for getting an ApiClient.
    /// Responsible for API base URL configuration and HTTP client configuration.
    /// Responsible for managing token life cycle linked to an ApiClient.
    /// </summary>
    public interface IApiClientFactory
    {
        /// <summary>
        /// Base URI used for the clients this factory creates.
        /// </summary>
        Uri BaseUri { get; }

        IApiClient Create();
    }
}
