/*
 * Bundles one market together with its event and its competition.
 */
namespace Sport.WebApi.Model
{
    public class MarketEventVm
    {
        public EventVm MarketEvent { get; set; }
        public CompetitionVm Competition { get; set; }
        public MarketVm Market { get; set; }
    }
}
