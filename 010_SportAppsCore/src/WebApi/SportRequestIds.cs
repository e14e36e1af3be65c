/*
 * Identifies the requests a simple batch can be built from; members take implicit values from
 * zero, so inserting one renumbers every later member.
 */
namespace Sport.Apps.Core.WebApi
{
	public enum SportRequestIds
	{
		HomeBoxesMarkets,
		HomeCarousel,
		Sports,
		Event,
		FilteredEvents,
		Competition,
		CompetitionOutrights,
		Translations,
		Lives,
		HomeLives,
		DefaultBetSettings,
		LeftMenu,
		UserBetSettings,
		Live,
		LiteLiveComents,
		TaxSettings,
		CashoutCount,
		LivesGetEndedLiveRedirect,
		LivesById,
		CashoutCheck,
		CompetitionFavorites,
		SelectionPreLive,
		SelectionLive,
		BetsTicket,
		LivesRefresh,
		Ping
	}
}
