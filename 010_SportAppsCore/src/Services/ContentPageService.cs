using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Content;
using Global.Core.Infrastructure.WebApi;

namespace Sport.Apps.Core.Services
{
    /// <summary>
    /// The cash-out content pages, read by their page codes from the global web api.
    /// </summary>
    public class ContentPageService : ContentService, IContentPageService
    {
        public const string DiscoverCashoutPageCode = "discover-cashout";
        public const string CashoutBannerPageCode = "cashout-banner";

        public ContentPageService(IGlobalClientFactory globalClientFactory) : base(globalClientFactory)
        {
        }

        public Task<ContentPage> GetDiscoverCashoutPageAsync(CancellationToken cancellationToken)
        {
            return GetContentPageAsync(DiscoverCashoutPageCode, cancellationToken);
        }

        /// <summary>
        /// The banner's HTML is the text of the page's first detail; empty when there is none.
        /// </summary>
        public Task<string> GetCashoutBannerPageAsync(CancellationToken cancellationToken)
        {
            return GetUrlFromContentPageAsync(CashoutBannerPageCode, cancellationToken);
        }
    }
}
