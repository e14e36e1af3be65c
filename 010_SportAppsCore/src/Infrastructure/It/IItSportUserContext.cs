/*
 * Adds to ISportUserContext two settable flags recording whether the betting-not-allowed popup and
 * the sandwich have been shown.
 */
using Sport.WebApi.Model;
using Sport.Business.Enumerations;
using Global.Core.Domains.Auth;

namespace Sport.Apps.Core.Infrastructure.It
{
	public interface IItSportUserContext : ISportUserContext, IContextLanguage, ICashOutContext, IColossusContext, IUserTaxContext, ILiveStreamingContext
	{
		bool BettingNotAllowedPopupShown { get; set; }
		bool BettingNotAllowedSandwichShown { get; set; }
	}
}
