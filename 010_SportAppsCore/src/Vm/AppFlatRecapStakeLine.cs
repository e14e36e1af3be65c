/*
 * Holds the values for one stake line in the slip: its kind, header text and optional selection,
 * the totals and bonus details of a stake line, and the totals and change flags of a recap line.
 * Its only logic is the bonus display check.
 */
using Global.Core.Helpers;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.ViewModels;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatRecapStakeLine : SportBaseNotifyPropertyChanged
    {
        public FlatStakeLine FlatStakeLineType { get; set; }
        public string StakeHeaderInfoText { get; set; }

        public IAppSelectionBettingSlipVm Selection { get; set; }

        #region STAKE LINE
        public decimal TotalStake { get; set; }
        public decimal TotalPotentialWinnings { get; set; }
        public decimal TotalOdds { get; set; }
        public bool ShowTotalOdds { get; set; }
        public bool ShowBonusInfo { get; set; }

        public AppSportTranslationVm BonusTranslationKey { get; set; }

        public decimal BonusAmount { get; set; }
        public decimal BonusPercentage { get; set; }

        /// <summary>
        /// Shown only for a positive bonus amount. For example, 0 hides it and 2.50 shows it.
        /// </summary>
        public bool DoDisplayBonus
        {
            get { return BonusAmount > 0; }
        }
        #endregion

        #region RECAP STAKE LINE
        public decimal RecapTotalStake { get; set; }
        public string RecapNumberOfBets { get; set; }
        public decimal RecapPotentialWinnings { get; set; }
        public bool OddsUp { get; set; }
        public bool OddsDown { get; set; }
        public bool HandicapUp { get; set; }
        public bool HandicapDown { get; set; }
        public bool SomethingUpdated { get; set; }
        public bool SomethingSuspended { get; set; }
        
        public bool ShowTitle { get; set; }
        #endregion
    }
}
