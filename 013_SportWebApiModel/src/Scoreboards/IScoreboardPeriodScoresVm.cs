/*
 * Adds the current period type and score, and finished period scores, to the base scoreboard.
 */
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public interface IScoreboardPeriodScoresVm : IScoreboardVm
    {
        PeriodTypes PeriodType { get; set; }

        PeriodScoreVm PeriodScore { get; set; }

        PeriodScoreVm[] EndedPeriodScores { get; set; }
    }
}
