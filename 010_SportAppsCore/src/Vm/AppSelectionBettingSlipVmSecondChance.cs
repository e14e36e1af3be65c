/*
 * Copy of a placed betting-slip selection, offered again as a second chance. The constructor
 * passes odds, handicap and handicap display to the base constructor. It then copies identity,
 * key, market, event, sport and stake fields. Four wrappers expose the base class's odds and
 * handicap change flags under shorter names. SelectionName is rebuilt from the raw name whenever a
 * handicap is present.
 */
using Sport.Business.Enumerations.Translations;
using Sport.Common.Extensions;

namespace Sport.Apps.Core.Vm
{
    public class AppSelectionBettingSlipVmSecondChance : AppSelectionBettingSlipVm
    {
        public AppSelectionBettingSlipVmSecondChance(IAppSelectionBettingSlipVm selectionPlaced)
            : base(selectionPlaced.Odds, selectionPlaced.Handicap, selectionPlaced.IsHandicapDisplay)
        {
            Id = selectionPlaced.Id;
            IsLive = selectionPlaced.IsLive;
            IsMultipleFordidden = selectionPlaced.IsMultipleFordidden;
            IsSingleOnly = selectionPlaced.IsSingleOnly;
            Keys.Key1 = selectionPlaced.Keys.Key1;
            Keys.Key2 = selectionPlaced.Keys.Key2;
            Keys.Key3 = selectionPlaced.Keys.Key3;
            RawSelectionName = selectionPlaced.RawSelectionName;
            MarketName = selectionPlaced.MarketName;
            MarketId = selectionPlaced.MarketId;
            EventName = selectionPlaced.EventName;
            EventId = selectionPlaced.EventId;
            SportId = selectionPlaced.SportId;
            SimpleStake = selectionPlaced.SimpleStake;
            SportName = selectionPlaced.SportName;
        }

        public bool OddsUp
        {
            get
            {
                return OddsHasIncreased;
            }
        }

        public bool OddsDown
        {
            get
            {
                return OddsHasDecreased;
            }
        }

        public bool HandicapUp
        {
            get
            {
                return HandicapHasIncreased;
            }
        }

        public bool HandicapDown
        {
            get
            {
                return HandicapHasDecreased;
            }
        }

        public override string SelectionName
        {
            get
            {
                var selectionName = base.SelectionName;
                // With a handicap, the name is recomputed from RawSelectionName, the handicap
                // value and IsHandicapDisplay, so it follows the current handicap; without one,
                // the base name is returned unchanged.
                if (Handicap.HasValue)
                {
                    selectionName = SelectionHelper.ComputeSelectionName(RawSelectionName, Handicap.Value, IsHandicapDisplay);
                }

                return selectionName;
            }
        }

        /// <summary>
        /// SomethingUpdated and SomethingSuspended are plain settable flags; nothing in this class
        /// sets or reads them.
        /// </summary>
        public bool SomethingUpdated { get; set; }

        public bool SomethingSuspended { get; set; }
    }
}
