/*
 * Sums up the selections rejected at bet placement: how many there were, whether any was suspended
 * or updated, and one entry per selection.
 */
using System.Collections.Generic;

namespace Sport.Apps.Core.Vm
{
    public class AppBetPlacementSecondChance
    {
        #region Constructor

        public AppBetPlacementSecondChance()
        {
            // The list starts empty so entries can be added and counted without a null check.
            AppSelectionBettingSlipVmSecondChances = new List<AppSelectionBettingSlipVmSecondChance>();
        }
        #endregion

        #region Public Properties

        public int NumOfBetsNotPlaced { get; set; }

        public bool SomethingSuspended { get; set; }

        public bool SomethingUpdated { get; set; }
        
        public List<AppSelectionBettingSlipVmSecondChance> AppSelectionBettingSlipVmSecondChances { get; set; }

        #endregion

    }
}
