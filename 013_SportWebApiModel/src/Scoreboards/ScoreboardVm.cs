using System;
using Newtonsoft.Json;
using Sport.Business.Enumerations.Scoreboards;
using Sport.WebApi.Model.V2;

namespace Sport.WebApi.Model.Scoreboards
{
    /// <summary>
    /// Scoreboard ViewModel base class
    /// </summary>
    public abstract class ScoreboardVm
        : IScoreboardVm
    {
        /// <summary>
        /// Each subclass returns a fixed value that names its own shape.
        /// </summary>
        public abstract ScoreboardType ScoreboardType { get; }

        /// <summary>
        /// Gets or sets the sport id.
        /// </summary>
        /// <value>
        /// The sport id.
        /// </value>
        public int SportId { get; set; }
        /// <summary>
        /// Gets or sets the live id.
        /// </summary>
        /// <value>
        /// The live id.
        /// </value>
        public int LiveId { get; set; }
        /// <summary>
        /// Gets or sets the begin date. set to DateTime.MinValue when no value available
        /// </summary>
        /// <value>
        /// The begin date.
        /// </value>
        public DateTime BeginDate { get; set; }
        /// <summary>
        /// Gets or sets the period.
        /// </summary>
        /// <value>
        /// The period.
        /// </value>
        public byte Period { get; set; }
        /// <summary>
        /// Gets or sets the elapsed time.
        /// </summary>
        /// <value>
        /// The elapsed time.
        /// </value>
        public int ElapsedTime { get; set; }
        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>
        /// The caption.
        /// </value>
        public string Caption { get; set; }
		/// <summary>
		/// Gets or sets the live display status.
		/// </summary>
		/// <value>
		/// The live display status.
		/// </value>
		public LiveDisplayStatus LiveDisplayStatus { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is restricted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is restricted; otherwise, <c>false</c>.
        /// </value>
        public bool IsRestricted { get; set; }

		/// <summary>
		/// Not carried into any lite scoreboard.
		/// </summary>
		public BetradarInfo BetRadarInfo { get; set; }

		/// <summary>
		/// Gets or sets the live comments.
		/// </summary>
		/// <value>
		/// The live comments.
		/// </value>
		public object[] LiveComments { get; set; }
    }
}
