/*
 * Bundles the event details, lite score and first-market data for one live entry. Each part is set
 * separately and stays null until assigned.
 */
using System.Runtime.CompilerServices;
using Sport.Apps.Core.Services;
using Sport.Business.Enumerations.Scoreboards;
using Sport.WebApi.Model.Scoreboards;


namespace Sport.Apps.Core.Vm.Live
{
    public class AppLiveLiteVm
    {
        public AppLiveLiteEventVm LiveLiteEvent { get; set; }
        public AppLiveLiteScoreVm LiveLiteScore { get; set; }
        public AppLiveLiteMarketVm LiveLiteMarketVm { get; set; }
    }
}
