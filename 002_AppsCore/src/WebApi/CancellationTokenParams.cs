/*
 * Supplies the default API timeout as a TimeSpan, reading the seconds value once from the
 * configuration service resolved through the Mvx container and caching it in a static field.
 */
using System;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Cirrious.CrossCore;
using Sport.Common;
using Sport.Common.Json;
using System.Net.Http;

namespace Apps.Core.WebApi
{ 
    public class CancellationTokenParams
    {
        private static int ApiTimeoutInSeconds
        {
            get
            {
                if (!_apiTimeoutInSeconds.HasValue)
                {
                    try
                    {
                        var configurationService = Mvx.Resolve<IConfigurationService>();
                        _apiTimeoutInSeconds = configurationService.ApiTimeoutInSeconds;
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex);
                    }
                }
                // If resolving the service or reading the value failed, 25 is stored, so the
                // configuration is not consulted again for the life of the process.
                if (!_apiTimeoutInSeconds.HasValue)
                    _apiTimeoutInSeconds = 25;
                return _apiTimeoutInSeconds.Value;
            }
        }

        private static int? _apiTimeoutInSeconds;

        public static TimeSpan DefaultTimeout
        {
            get { return TimeSpan.FromSeconds(ApiTimeoutInSeconds); }
        }
    }
}
