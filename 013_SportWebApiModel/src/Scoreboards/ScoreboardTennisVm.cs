/*
 * Tennis scoreboard built on period scores. It adds server, current game score, point index, point
 * mention and court type, and reports Tennis.
 */
using System.Runtime.Serialization;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    [KnownType(typeof(ScoreboardTennisVm))]
    public class ScoreboardTennisVm : ScoreboardPeriodScoresOnlyVm, ITennisScoreboardVm
    {
        public override ScoreboardType ScoreboardType => ScoreboardType.Tennis;

        /// <summary>
        /// Of the added fields, only Server and GameScore pass into the lite tennis scoreboard.
        /// </summary>
        public int Server { get; set; }
        public TennisGameScoreVm GameScore { get; set; }
        public int GamePointIndex { get; set; }

        public TennisPointMention PointMention { get; set; }

        public TennisCourtTypes CourtTypes { get; set; }
    }
}
