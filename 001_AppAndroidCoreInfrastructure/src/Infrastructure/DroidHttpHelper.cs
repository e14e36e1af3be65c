using System.Net;
using System.Net.Http;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.WebApi;

namespace AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// The device's HTTP stack for the API clients: compressed answers are unpacked, cookies are
    /// kept per client.
    /// </summary>
    public class DroidHttpHelper : HttpHelper
    {
        public DroidHttpHelper(IAppVersionService appVersionService, IConfigurationService configurationService)
            : base(appVersionService, configurationService)
        {
        }

        protected override HttpMessageHandler GetHttpMessageHandler()
        {
            return new HttpClientHandler { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate };
        }
    }
}
