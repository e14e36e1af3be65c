/*
 * One contestant-versus-contestant score pair as text, with a helper that maps a scoreboard's
 * ended periods into such pairs in their original order.
 */
using System.Collections.Generic;
using System.Linq;
using Sport.WebApi.Model.Scoreboards;

namespace Sport.Apps.Core.Vm.Live
{
    public class AppPeriodScoreVm
    {
        public string ScoreContestant1;
        public string ScoreContestant2;
        public static List<AppPeriodScoreVm> GetPeriodScoreVms(LiteScoreboardPeriodScoresOnly liteScoreboardFromApi)
        {
            // A null or empty array gives a new empty list, so callers can append the current
            // score without a null check.
            if (liteScoreboardFromApi.EndedPeriodScores != null && liteScoreboardFromApi.EndedPeriodScores.Length > 0)
                return liteScoreboardFromApi.EndedPeriodScores.Select(eps => new AppPeriodScoreVm { ScoreContestant1 = eps.Contestant1.ToString(), ScoreContestant2 = eps.Contestant2.ToString() }).ToList();
            return new List<AppPeriodScoreVm>();
        }
    }
}
