/*
 * Exposes betting slip limits and refresh periods from the sport user context. Where a live and a
 * pre-live value exist, MinimumOddsLimit picks one from the slip's current mode, while
 * MaximumStakeAmount leaves the choice to the caller's isLive flag.
 */
using System;

using Sport.Apps.Core.Infrastructure;

namespace Sport.Apps.Core.Services
{
    public class BettingSlipConfigurationService : IBettingSlipConfigurationService
    {
		private readonly IBettingSlipService _bettingSlipService;
		private readonly ISportUserContext _sportUserContext;
		
		public BettingSlipConfigurationService
		(
			IBettingSlipService bettingSlipService,
			ISportUserContext sportUserContext
		)
		{
		    // Both dependencies are checked here, so no member below needs to test for null.
		    if(bettingSlipService == null) throw new ArgumentNullException(nameof(bettingSlipService));
		    if(sportUserContext == null) throw new ArgumentNullException(nameof(sportUserContext));
            _bettingSlipService = bettingSlipService;
			_sportUserContext = sportUserContext;
		}

		public decimal MinimumOddsLimit
        {
            get
            {
				// Follows the slip's current mode at each read, so the limit changes when the slip
				// switches between pre-live and live.
				return _bettingSlipService.CurrentModeIsPreLive()
					? _sportUserContext.MinimumOddsLimit
					: _sportUserContext.MinimumOddsLimitLive;
            }
        }

		public decimal MinimumStakeAmount => _sportUserContext.MinimumStakeAmount;

		public decimal MaximumStakeAmount(bool isLive)
		{
			return isLive
				? _sportUserContext.MaximumLiveStakeAmount
				: _sportUserContext.MaximumPreLiveStakeAmount;
		}

		public decimal MaximumOddsLimit => _sportUserContext.MaximumOddsLimit;
		public int RefreshPreLivePeriodInSeconds => _sportUserContext.PreLiveRefreshTimePeriodInSeconds;
		public int RefreshLivePeriodInSeconds => _sportUserContext.LiveRefreshTimePeriodInSeconds;
		public decimal MaximumPotentialWinning => _sportUserContext.MaximumPotentialWinningsLimit;
	}
}
