using System;

using Sport.Business.Enumerations.Scoreboards;

namespace Sport.WebApi.Model.Scoreboards
{
    public interface IScoreboardVm
    {
        int SportId { get; set; }

        int LiveId { get; set; }

        /// <summary>
        /// Get-only, unlike the others, so each implementation fixes its own scoreboard type.
        /// </summary>
        ScoreboardType ScoreboardType { get; }

        /// <summary>
        ///     Get or sets the match begin date. Used by other software modules to check whether or not the initial date/time has
        ///     been updated.
        /// </summary>
        DateTime BeginDate { get; set; }

        /// <summary>
        /// A byte, so values range from 0 to 255.
        /// </summary>
        byte Period { get; set; }

        int ElapsedTime { get; set; }

        LiveDisplayStatus LiveDisplayStatus { get; set; }
    }
}
