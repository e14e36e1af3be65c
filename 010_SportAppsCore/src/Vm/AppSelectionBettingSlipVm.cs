/*
 * Holds one selection on a betting slip and keeps both current and previous odds and handicap so
 * views can show up or down arrows. ChangeOdds and ChangeHandicap move the current value into the
 * previous one before storing the new value, and all the comparison properties are derived from
 * that pair. A new instance starts with status Valid and with previous values equal to current
 * ones, so nothing reads as changed at first. Several properties carry DataMember for
 * serialization.
 */
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.ViewModels;
using Sport.Business.Enumerations.Translations;
using Sport.Common;
using Sport.Common.Extensions;
using Sport.WebApi.Model;
using System;
using System.Runtime.Serialization;


namespace Sport.Apps.Core.Vm
{
    public class AppSelectionBettingSlipVm : IAppSelectionBettingSlipVm
    {
        public AppSelectionBettingSlipVm(decimal odds, decimal? handicap, bool isHandicapDisplay)
        {
            Keys = new AppSelectionBettingSlipKeysVm();
            Odds = odds;
            PreviousOdds = odds;
            Handicap = handicap;
            IsHandicapDisplay = isHandicapDisplay;
            PreviousHandicap = handicap;
            Status = EnumSelectionStatus.Valid;
        }

        #region Properties

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public bool IsLive { get; set; }

        [DataMember]
        public bool IsMultipleFordidden { get; set; }

        public bool IsAvailableForMbb { get; set; }

        /// <summary>
        /// True only when the selection is available for multi boost and multiples are not
        /// forbidden, e.g. available but forbidden gives false.
        /// </summary>
        public bool IsMultiBoostEnabled
        {
            get { return IsAvailableForMbb && !IsMultipleFordidden; }
        }

        public bool IsAvailableForCashOut { get; set; }

        /// <summary>
        ///     Odds For Current Event Refresh
        /// </summary>
        public decimal Odds { get; private set; }

        /// <summary>
        ///     Odds For Previous Event Refresh
        /// </summary>
        public decimal PreviousOdds { get; private set; }

        /// <summary>
        ///     Up/Down Arrow For Odds Increase/Decrease
        /// </summary>
        public bool OddsHasIncreased
        {
            // E.g. previous 1.80 and current 2.10 gives true; equal values count as neither an
            // increase nor a decrease.
            get { return PreviousOdds < Odds; }
        }

        public bool OddsHasDecreased
        {
            get { return PreviousOdds > Odds; }
        }

        /// <summary>
        ///     Odds has changed
        /// </summary>
        public bool OddsHasChanged
        {
            get { return OddsHasIncreased || OddsHasDecreased; }
        }

        /// <summary>
        ///     Handicap for Current Event Refresh
        /// </summary>
        public decimal? Handicap { get; private set; }

        /// <summary>
        ///     Handicap must be displayed and not used for calculation
        /// </summary>
        public bool IsHandicapDisplay { get; private set; }

        /// <summary>
        ///     Handicap for Previous Event Refresh
        /// </summary>
        public decimal? PreviousHandicap { get; private set; }


        public bool HandicapHasIncreased
        {
            // Null handicaps compare as zero, e.g. previous null and current 0.5 counts as an
            // increase, while null to 0 counts as unchanged.
            get { return CompareHandicap(Handicap, PreviousHandicap) > 0; }
        }

        public bool HandicapHasDecreased
        {
            get { return CompareHandicap(Handicap, PreviousHandicap) < 0; }
        }

        public bool HandicapChanged
        {
            get { return HandicapHasIncreased || HandicapHasDecreased; }
        }

        [DataMember]
        public bool IsSingleOnly { get; set; }

        [DataMember]
        public AppSelectionBettingSlipKeysVm Keys { get; private set; }

        [DataMember]
        public string RawSelectionName { get; set; }

        public virtual string SelectionName
        {
            get
            {
                // Without a handicap the raw name is returned as is; with one, SelectionHelper
                // composes the name from the handicap and the display flag.
                string selName = RawSelectionName;
                if (Handicap.HasValue)
                {
                    selName = SelectionHelper.ComputeSelectionName(RawSelectionName, Handicap.Value, IsHandicapDisplay);
                }
                return selName;
            }
        }

        [DataMember]
        public string MarketName { get; set; }

        [DataMember]
        public int MarketId { get; set; }

        [DataMember]
        public string EventName { get; set; }

        [DataMember]
        public int EventId { get; set; }

        [DataMember]
        public int SportId { get; set; }

        [DataMember]
        public string SportName { get; set; }

        [DataMember]
        public decimal SimpleStake { get; set; }

        [DataMember]
        public EnumSelectionStatus Status { get; set; }

        public bool OddsTooLow { get; set; }

        #endregion Properties

        /// <summary>
        /// Keeps only one step of history: starting from 1.8, calls with 2.0 then 2.5 leave
        /// previous 2.0 and current 2.5. Passing the current value again makes both equal and
        /// clears the arrow.
        /// </summary>
        public void ChangeOdds(decimal newOdds)
        {
            PreviousOdds = Odds;
            Odds = newOdds;
        }

        public void ChangeHandicap(decimal? newHandicap)
        {
            // Same one-step history as ChangeOdds; null is a valid new value and compares as zero.
            PreviousHandicap = Handicap;
            Handicap = newHandicap;
        }

        private int CompareHandicap(decimal? hanA, decimal? hanB)
        {
            // E.g. 0.5 against null compares 0.5 with 0 and returns 1.
            return (hanA ?? 0).CompareTo(hanB ?? 0);
        }

        public string TicketInfoItemNumber { get; set; }
    }
}
