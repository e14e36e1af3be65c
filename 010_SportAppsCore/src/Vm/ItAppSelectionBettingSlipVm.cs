/*
 * Betting slip selection that adds IsLegame, PalId and AvvId to the base selection. Each is marked
 * [DataMember] so data contract serialization includes it. The constructor only forwards odds,
 * handicap and display flag to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Sport.Apps.Core.Vm
{
    public class ItAppSelectionBettingSlipVm : Sport.Apps.Core.Vm.AppSelectionBettingSlipVm, IItAppSelectionBettingSlipVm
    {
        #region Constructor
        
        public ItAppSelectionBettingSlipVm(decimal odds, decimal? handicap, bool isHandicapDisplay) : base(odds, handicap, isHandicapDisplay)
        {

        }
        #endregion

        #region Serializable properties

        [DataMember]
        public bool IsLegame { get; set; }

        [DataMember]
        public long PalId { get; set; }

        [DataMember]
        public long AvvId { get; set; }

        #endregion
    }
}
