/*
 * Adds to ISportUserContext settable flags for whether the betting-not-allowed popup and sandwich
 * were shown, plus a read-only IsSuspicious flag.
 */
using Global.Core.Domains.Auth;
using Sport.Business.Enumerations;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Infrastructure.Pt
{
	public interface IPtSportUserContext : ISportUserContext, IContextLanguage, ICashOutContext, IColossusContext, IUserTaxContext, ILiveStreamingContext
	{
		bool BettingNotAllowedPopupShown { get; set; }
		bool BettingNotAllowedSandwichShown { get; set; }

		bool IsSuspicious { get; }
	}
}
