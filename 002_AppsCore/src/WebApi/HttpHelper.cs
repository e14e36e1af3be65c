/*
 * Base class that owns the headers added to each API request and creates clients, while subclasses
 * supply only the message handler. The header set is built lazily on first read from the app
 * version and the configured channel. When the X-CLIENT token changes, the set is replaced as a
 * whole and never edited in place.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using Apps.Core.Enumerations;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;

namespace Apps.Core.WebApi
{
    public abstract class HttpHelper : IHttpHelper
    {
        private ReadOnlyDictionary<string, string> _headers;
        public ReadOnlyDictionary<string, string> Headers
        {
            get
            {
                return _headers ?? (_headers = AddOrUpdateHeaderCollection());
            }
            set
            {
                _headers = value;
            }
        }

        protected abstract HttpMessageHandler GetHttpMessageHandler();

        private readonly IAppVersionService _appVersionService;
        private readonly IConfigurationService _configurationService;
        private const string CHANNEL_ID = "CHANNEL_ID";
        private const string APP_ID = "APP_ID";

        protected HttpHelper(IAppVersionService appVersionService, IConfigurationService configurationService)
        {
            _appVersionService = appVersionService;
            _configurationService = configurationService;
        }

        /// <summary>
        /// Reading Headers first builds the defaults, so the token is added alongside them. The
        /// copy is swapped in whole, which leaves any snapshot that is being enumerated untouched.
        /// </summary>
        public void AddOrUpdateTokenToXClientHeaderCollection(Token token)
        {
            var headers = new Dictionary<string, string>(Headers);

            headers["X-CLIENT"] = token.Value;
            Headers = new ReadOnlyDictionary<string, string>(headers);
        }

        public void AddOrUpdateHeaders(HttpRequestMessage request)
        {
            foreach (var header in Headers)
            {
                // Removing before adding leaves each header with one value, even when the request
                // already carried that header.
                request.Headers.Remove(header.Key);
                request.Headers.Add(header.Key, header.Value);
            }
        }

        /// <summary>
        /// Each call makes a new client over the subclass's handler, with the default timeout.
        /// </summary>
        public IHttpClientWrapper CreateHttpClient(Uri baseUri)
        {
            var handler = GetHttpMessageHandler();
            var client = new HttpClientWrapper(handler) { Timeout = CancellationTokenParams.DefaultTimeout };
            return client;
        }

        private ReadOnlyDictionary<string, string> AddOrUpdateHeaderCollection()
        {
            var defaultHeaders = new Dictionary<string, string>(2)
                {
                    {"AppVersion", _appVersionService?.CommercialVersion},
                    {"AppVersionCode", _appVersionService?.CurrentVersion.ToString()}
                };

            AdditionnalHeaders(defaultHeaders);

            return new ReadOnlyDictionary<string, string>(defaultHeaders);
        }

        /// <summary>
        /// If reading the configuration or the application id throws, the error is logged and
        /// requests go out with the headers set before the failure, for example CHANNEL_ID without
        /// APP_ID.
        /// </summary>
        private void AdditionnalHeaders(IDictionary<string, string> headers)
        {
            try
            {
                var applicationConfiguration = _configurationService?.GetApplicationConfiguration();
                if (applicationConfiguration == null)
                    return;

                var channel = applicationConfiguration.ChannelId;

                headers[CHANNEL_ID] = channel.ToString();
                headers[APP_ID] = channel.GetApplicationId().ToString();
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }
    }
}
