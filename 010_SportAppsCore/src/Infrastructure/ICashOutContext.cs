/*
 * Read-only cash out state: whether it is enabled, whether an offer exists, and how many bets
 * qualify.
 */
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Infrastructure
{
	public interface ICashOutContext
	{
		bool IsCashoutEnabled { get; }
		bool HasCashoutOffer { get; }
		int NumberOfBetsEligibleForCashout { get; }
	}
}
