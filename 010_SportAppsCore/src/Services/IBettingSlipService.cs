/*
 * Contract for the betting slip, which holds selections split into pre-live and live modes. It
 * computes stakes, odds, taxes and winnings for single, multiple and system bets and for a slider,
 * places bets and keeps a placement recap. Callers change selections with ToggleSelection and
 * RemoveSelections, switch modes with GoToPreLive and GoToLive, and read counts and totals through
 * getters. Validation results are read through the settable Some...Too flags and
 * InvalidSingleSelectionsIds.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Sport.WebApi.Model;
using Sport.Apps.Core.ViewModels;
using Sport.Apps.Core.ViewModels.Stake;
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Services
{
    /// <summary>
    /// Callback type for the SelectionIdUpdateHandler event; it receives SelectionIdUpdateArgs and
    /// returns nothing.
    /// </summary>
    public delegate void MySelectionIdUpdateHandler (SelectionIdUpdateArgs e);

    public delegate void RefreshAfterFailedBetPlacementHandler ();

    /// <summary>
    /// Internal to this assembly, so none of the public members below expose it; Prelive is its
    /// default value.
    /// </summary>
    internal enum BettingSlipMode
    {
        Prelive,
        Live
    }

    /// <summary>
    /// Mutable value type holding two-dimensional string grids for custom keyboard buttons. A copy
    /// holds the same array references, so all copies share the grid contents.
    /// </summary>
    public struct ConfigCustomKeyBoards
    {
        public string[,] BtnTabLabel;
        public string[,] BtnTabValue;
        public string[,] BtnTabAmountLabel;
        public string[,] BtnTabAmountValue;
    }

    public interface IBettingSlipService
    {
        IEnumerable<IAppSelectionBettingSlipVm> GetSelections();
        IEnumerable<IAppSelectionBettingSlipVm> GetAllSelections();
        /// <summary>
        /// The optional flag defaults to false, so a bare call refreshes without loading
        /// translations.
        /// </summary>
        Task RefreshPreLiveSelectionsAsync(bool isLoadTranslations = false);
        Task RefreshLiveSelectionsAsync(bool isLoadTranslations = false);
        Task InitializeSelectionsFromStoreAsync(CancellationToken cancellationToken);
        bool IsSelectionInBettingSlip(int selectionId);
        bool ToggleSelection(IAppSelectionBettingSlipVm selection);
        void RemoveSelections(IEnumerable<IAppSelectionBettingSlipVm> selections);
        void ClearSelectionsOfCurrentMode();
        event MySelectionIdUpdateHandler SelectionIdUpdateHandler;
        event RefreshAfterFailedBetPlacementHandler RefreshAfterFailedBetPlacement;
        bool IsUserContextAuthenticated();
        void ClearBetPlacementRecap();
        int GetNumberOfBets();
        decimal GetTotalStake();
        decimal GetPotentialWinnings();
        int GetNumberOfSelections();
        int GetNumberOfAllSelections();
        string GetTaxFreeTooltip();
        string GetTaxNote();
        bool GetIsTaxActive();
        /// <summary>
        /// The slider variant takes one winnings figure and a flag for system or multiple bets; the
        /// non-slider variant takes system, multiple and overall winnings separately.
        /// </summary>
        decimal ComputeSliderTax(bool isSystemOrMultipleBet, decimal potentialWinnings);
        decimal ComputeNonSliderTax(decimal systemPotentialWinnings, decimal multiPotentialWinnings, decimal potentialWinnings);
        bool GetIsMultiCollapsed();
        void SetIsMultiCollapsed(bool isMultiCollapsed);
        decimal GetMultipleStake();
        void SetMultipleStake(decimal stake);
        decimal GetMultipleOdds();
        bool MultipleIsAvailable();
        void ComputeMultipleValidity();
        AppBettingSlipMultipleValidityVm GetMultipleValidity();
        void ComputeMultipleBoost();
        BettingSlipMultiBoostViewModel GetMultipleBoostSnapshot();
        bool IsMultipleValid();
        decimal GetMultiPotentialWinnings(bool taxed);
        decimal GetSinglePotentialWinnings(bool taxed);
        decimal GetMinimumStakeAmount();
        bool GetMultipleCashoutStatus();
        bool IsSliderActive { get; set; }
        bool IsSliderAvailable();
        void SetSliderStake(decimal stake);
        decimal GetSliderStake();
        IReadOnlyCollection<AppFullSystemCombinationVm> GetAvailableSystemsForSlider();
        AppFullSystemCombinationWithStakeVm SliderCurrentSystemCombination { get; }
        /// <summary>
        /// Chooses the slider combination by integer index, whereas SetSelectedSystem takes an
        /// AppSystemCombinationVm object.
        /// </summary>
        void SetCurrentSliderSystemCombination(int systemCombinationIndex);
        bool GetIsSystemCollapsed();
        void SetIsSystemCollapsed(bool isSystemCollapsed);
        void SetSystemStake(decimal stake);
        bool SystemIsAvailable();
        List<AppSystemCombinationVm> GetSystemsAvailable();
        void SetSelectedSystem(AppSystemCombinationVm selectedSystem);
        AppSystemCombinationVm GetSelectedSystem();
        decimal GetSystemsOdds();
        decimal GetSystemPotentialWinnings(bool taxed);
        decimal GetSystemsStake();
        void RecomputeSystems();
        /// <summary>
        /// The only member here whose Task yields a value; the token lets a caller abandon the
        /// placement.
        /// </summary>
        Task<AppBetPlacementResultVm> PlaceBetAsync(CancellationToken cancellationToken);
        ConfigCustomKeyBoards GetConfigCustomKeyBoards();
        bool GoToPreLive();
        bool GoToLive();
        bool CurrentModeIsPreLive();
        int GetNumberOfLiveSelections();
        int GetNumberOfPreLiveSelections();
        AppRecapBetPlacementVm BetPlacementRecap { get; }
        void BroadCastCloseBettingSlip();
        void CheckStakeAmountsAndWinnings();
        bool SomeStakesAreTooLow { get; set; }
        bool SomeStakesAreTooHigh { get; set; }
        bool SomeOddsAreTooLow { get; set; }
        bool SomePotentialWinningsAreTooHigh { get; set; }
        bool ShouldInvalidSelectionsBeOverlayed { get; }
        /// <summary>
        /// A settable HashSet, so callers can replace the whole set and each id is held at most
        /// once.
        /// </summary>
        HashSet<int> InvalidSingleSelectionsIds { get; set; }
    }

    /// <summary>
    /// Exposes the recap as its concrete TAppRecapBetPlacementVm type, alongside the inherited
    /// BetPlacementRecap.
    /// </summary>
    public interface IBettingSlipServiceBase<TAppRecapBetPlacementVm> : IBettingSlipService
    {
        TAppRecapBetPlacementVm ConcreteBetPlacementRecap { get; }
    }
}
