using System.Collections.Generic;
using Sport.WebApi.Model.Scoreboards;

namespace Sport.WebApi.Model
{
    /// <summary>
    /// Used in v1, where Live data is directly included into the LiteLiveVM viewmodel. V2 and over has dedicated views.
    /// We're still supporting this model for all native versions in production
    /// </summary>
    public class LiteLiveVm
    {
        /// <summary>
        /// v1 live payload. Contestant names are kept apart from LiveEvent.Name.
        /// </summary>
        public string Contestant1 { get; set; }
        public string Contestant2 { get; set; }
        /// <summary>
        /// Polling interval for the client. Its unit is set by the sender.
        /// </summary>
        public int RefreshDelay { get; set; }
        public EventVm LiveEvent { get; set; }
        /// <summary>
        /// One entry per market holding a selections hash. The client sends these back so that only
        /// changed markets need resending.
        /// </summary>
        public List<SelectionsState> SelectionsStates { get; set; }
        public bool IsEnded { get; set; }

        #region Betradar

        /// <summary>
        /// Betradar id associated to this event
        /// </summary>
        public string BetradarId { get; set; }
        /// <summary>
        /// Compared with BetradarCoverageMinimumLevel to decide whether the scoreboard is shown.
        /// </summary>
        public int BetradarScoreboardCoverageLevel { get; set; }
        public int BetradarCoverageMinimumLevel { get; set; }

        #endregion

        public bool IsRestricted { get; set; }
        public bool ShowBetradarComments { get; set; }
        public string RelativeDesktopUrl { get; set; }
    }

    /// <summary>
    /// Adds the raw live comments, typed as object, so their shape is set by the sender.
    /// </summary>
    public class LiteLiveVmComents : LiteLiveVm
    {
        public object[] LiveComments { get; set; }
    }
}
