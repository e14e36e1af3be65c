/*
 * Fetches the full promotion list through a caching web client. One shared request descriptor
 * names the relative endpoint, the expected response type and a cache lifetime. Each call asks the
 * factory for a cache client and passes it that descriptor and the caller's token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.WebApi;
using Global.Core.Infrastructure.WebApi;


namespace Global.Core.Domains.Promotions
{
    public class PromotionService : IPromotionService
    {
        /// <summary>
        /// The cache lifetime is twenty minutes, converted to milliseconds by the extension method.
        /// </summary>
        private static readonly HttpRequestDescriptor PromotionsDescriptor = new HttpRequestDescriptor(relativeUri: "promotion/all", cacheDurationInMilliSeconds: 20.MinutesToMilliSeconds(), responseType: typeof(List<Promotion>));

        private readonly IGlobalClientFactory _globalClientFactory;

        public PromotionService(IGlobalClientFactory globalClientFactory)
        {
            _globalClientFactory = globalClientFactory;
        }

        public Task<List<Promotion>> GetAsync(CancellationToken cancellationToken)
        {
            return _globalClientFactory.CreateCacheClient().GetAsync<List<Promotion>>(PromotionsDescriptor, cancellationToken);
        }
    }
}
