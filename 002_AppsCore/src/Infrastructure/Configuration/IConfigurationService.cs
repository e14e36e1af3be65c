using System;

namespace Apps.Core.Infrastructure.Configuration
{
    public interface IConfigurationService
    {
        ApplicationConfiguration GetApplicationConfiguration();

        /// <summary>
        /// Global and universe base URLs are separate, so requests must pick the correct one.
        /// </summary>
        Uri WebApiBaseUrlGlobal { get; }

        Uri WebApiBaseUrlUniverse { get; }

        Uri WebAppBaseUrlUniverse { get; }

        Uri WebAppBaseUrlGlobal { get; }

        Uri WebAppSsoBaseUrlGlobal { get; }

        string XamarinInsightKey { get; }

        /// <summary>
        /// The time after which an API request considered too long to terminate and must be aborted.
        /// </summary>
        int ApiTimeoutInSeconds { get; }

        bool IsProduction { get; }

        int GridsTimeoutInSeconds { get; }
    }
}
