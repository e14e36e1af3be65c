/*
 * API client factory for the sport web API. It passes the configured WebApiBaseUrlUniverse as the
 * base address, along with its other services, to ApiClientFactory, and adds no behavior of its
 * own.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Log;
using Apps.Core.Tasks;
using Apps.Core.WebApi;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.WebApi.Filters;
using Sport.Common.Json;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Scoreboards;
using System.Net.Http;
using Apps.Core.WebApi.CacheHttpAsync;

namespace Sport.Apps.Core.WebApi
{
    public class SportClientFactory : ApiClientFactory, ISportClientFactory 
    {
        public SportClientFactory(ITokenService tokenService, IConfigurationService config, INetworkConnectionService networkConnectionService, 
            IErrorHandler errorHandler, IHttpHelper httpHelper, ILogger logger)
            : base(config.WebApiBaseUrlUniverse, tokenService, networkConnectionService, errorHandler, httpHelper, logger)
        {}
    }
}
