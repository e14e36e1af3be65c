using System;
using Newtonsoft.Json.Linq;

namespace Sport.WebApi.Model
{
    /// <summary>
    ///     Specific interface to distinguish between Italian selections and International selections
    /// </summary>
    public interface IItSelectionVm : ISelectionVm
    {
        /// <summary>
        ///     Indicates if the underlying event is 'legame'
        /// </summary>
        bool IsLegame { get; set; }

        /// <summary>
        ///     Unique identifier of Pal event on bet portal
        /// </summary>
        long PalId { get; set; }

        /// <summary>
        ///     Unique identifier of AVV specific on bet portal
        /// </summary>
        int AvvId { get; set; }
    }

    /// <summary>
    ///     Represents a selection item.
    /// </summary>
    public interface ISelectionVm
    {
        /// <summary>
        ///     Id of the selection returned by the hub.
        /// </summary>
        int Id { get; set; }

        string Name { get; set; }

        /// <summary>
        ///     Specific to 1X2 Italian Bets
        /// </summary>
        string Label1X2 { get; set; }

        /// <summary>
        ///     The odds to the selection returned by the hub.
        /// </summary>
        decimal Odds { get; set; }

        /// <summary>
        /// Line and Column are plain ints. Nothing here bounds them or requires a pair to be
        /// unique.
        /// </summary>
        int Line { get; set; }

        int Column { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this selection can only be bet as a single.
        /// </summary>
        bool IsSingleOnly { get; set; }

        /// <summary>
        ///     Get or set a value indicating whether the handicap should be displayed
        /// </summary>
        bool IsHandicapDisplay { get; set; }

        /// <summary>
        ///     Values depending on selection type
        /// </summary>
        Keys Keys { get; set; }

        /// <summary>
        ///     The selection handicap (for specific markets). null if the selection has no handicap.
        /// </summary>
        decimal? Handicap { get; set; }

        /// <summary>
        ///     Indicates if the current selection is available for Multisport Betting Section
        /// </summary>
        bool IsAvailableForMbb { get; set; }

        /// <summary>
        ///     Indicates if the current selection is eligible to enhanced odds
        /// </summary>
        bool IsEligibleForMbb { get; set; }

        /// <summary>
        ///     Indicates if the current selection is available for cash out
        /// </summary>
        bool IsAvailableForCashOut { get; set; }

        /// <summary>
        ///     Indicates the market type code (See constants in the MarketTypeCodes class for possible values)
        /// </summary>
        string MarketTypeCode { get; set; }
    }

    /// <summary>
    /// Builds the concrete ISelectionVm during JSON deserialization, because an interface type
    /// cannot be instantiated directly.
    /// </summary>
    public interface ISelectionVmConverter
    {
        /// <summary>
        /// objectType is the requested type and jObject is the already-parsed JSON. The
        /// implementation picks the concrete class, which may implement IItSelectionVm.
        /// </summary>
        ISelectionVm Create(Type objectType, JObject jObject);
    }
}
