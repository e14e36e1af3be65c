using System;
using System.Net.Http;
using System.Threading.Tasks;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Data;

namespace AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// Pings the global API: it responds when any HTTP answer comes back from its base address
    /// within the API timeout.
    /// </summary>
    public class DroidPingService : IPingService
    {
        private readonly IConfigurationService _configurationService;

        public DroidPingService(IConfigurationService configurationService)
        {
            _configurationService = configurationService;
        }

        public async Task<bool> IsApiPingResponding()
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(_configurationService.ApiTimeoutInSeconds) })
                using (await client.SendAsync(new HttpRequestMessage(HttpMethod.Head, _configurationService.WebApiBaseUrlGlobal)).ConfigureAwait(false))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
