/*
 * Base lite scoreboard holding identity, sport, display status, start date, caption and elapsed
 * time. Its Type tag records which lite shape an instance is, and a no-score scoreboard casts
 * straight to it.
 */
using System;
using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public class LiteScoreboardVm
    {
        public int LiveId { get; set; }
        public int SportId { get; set; }
        public LiteScoreboardType Type { get; set; }
        public LiveDisplayStatus LiveDisplayStatus { get; set; }
        public DateTime BeginDate { get; set; }
        public string LiveCaption { get; set; }
        public int ElapsedTime { get; set; }

        /// <summary>
        /// The source Caption is copied into LiveCaption; ElapsedTime is not copied and stays 0.
        /// </summary>
        public static explicit operator LiteScoreboardVm(ScoreboardNoScoreVm sb)
        {
            return new LiteScoreboardVm
            {
                LiveId = sb.LiveId,
                SportId = sb.SportId,
                LiveDisplayStatus = sb.LiveDisplayStatus,
                Type = LiteScoreboardType.NoScore,
                BeginDate = sb.BeginDate,
                LiveCaption = sb.Caption
            };
        }
    }
}
