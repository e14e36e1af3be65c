/*
 * Wraps a bet placement response from the web API in a view model. The constructor keeps the error
 * code and maps the wagering-limit and ticket details when the response has them. Setting
 * SelectionBettingPlaced then applies the server's updated odds and handicaps to the matching slip
 * selections. HandleSecondChance must run after that setter, because it looks up each rejected
 * selection in SelectionBettingPlaced and builds a SecondChance summary of what changed or was
 * suspended. The success flags, error text and stake limit are worked out from the stored response
 * on each read.
 */
using Sport.Apps.Core.Enumerations;
using Sport.WebApi.Model;
using System.Collections.Generic;
using System.Linq;
using Sport.Business.Enumerations.Extensions;

namespace Sport.Apps.Core.Vm
{
    public class AppBetPlacementResultVm
    {
        #region Constructor
        /// <summary>
        /// betResultApi is dereferenced at once, so it must be non-null. The wagering-limit and
        /// ticket view models stay null when the response has none.
        /// </summary>
        public AppBetPlacementResultVm(BetResultApi betResultApi)
        {
            _betResultApi = betResultApi;
            _betErrorCodeApi = _betResultApi.ErrorCodeApi;

            if (_betResultApi.WageringLimitErrorInfo != null)
            {
                AppWageringLimitErrorInfoVm = new AppWageringLimitErrorInfoVm()
                {
                    Frequency = _betResultApi.WageringLimitErrorInfo.SlidingDays,
                    MaxAllowedAmount = _betResultApi.WageringLimitErrorInfo.MaxAllowedAmount,
                    TotalAmount = _betResultApi.WageringLimitErrorInfo.TotalAmount
                };
            }

            if (_betResultApi.TicketInfo != null)
            {
                TicketInfo = MapTicketInfo(_betResultApi.TicketInfo);
            }
        }
        #endregion

        #region Properties

        readonly BetResultApi _betResultApi;
        readonly BetErrorCodeApi _betErrorCodeApi;

        public AamsTicketInfo TicketInfo { get; set; }

        /// <summary>
        /// Assigning a collection also applies each entry of UpdatedCartSelectionList to the
        /// selection with the same Id, and entries with no match are skipped. The assigned value
        /// must be non-null whenever that list is present, since FirstOrDefault is called on it.
        /// </summary>
        public IEnumerable<IAppSelectionBettingSlipVm> SelectionBettingPlaced
        {
            get
            {
                return _selectionBettingPlaced;
            }
            set
            {
                _selectionBettingPlaced = value;
                if (_betResultApi != null && _betResultApi.UpdatedCartSelectionList != null)
                {
                    foreach (UpdatedCartSelection updatedCartSelection in _betResultApi.UpdatedCartSelectionList)
                    {
                        IAppSelectionBettingSlipVm selection = _selectionBettingPlaced.FirstOrDefault(s => s.Id == updatedCartSelection.Id);
                        if (selection != null)
                        {
                            selection.ChangeOdds(updatedCartSelection.Odds);
                            selection.ChangeHandicap(updatedCartSelection.Handicap);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts as an empty sequence, not null, before the setter first runs.
        /// </summary>
        IEnumerable<IAppSelectionBettingSlipVm> _selectionBettingPlaced = Enumerable.Empty<IAppSelectionBettingSlipVm>();

        public AppWageringLimitErrorInfoVm AppWageringLimitErrorInfoVm { get; set; }

        public bool IsSuccess
        {
            get { return _betErrorCodeApi == BetErrorCodeApi.Ok; }
        }

        public BetErrorCodeApi ErrorCodeApi
        {
            get { return _betErrorCodeApi; }
        }
        
        public bool HasError
        {
            get { return !IsSuccess; }
        }

        public string ErrorCodeInfo
        {
            get { return _betErrorCodeApi.ToString(); }
        }

        public AppBetPlacementSecondChance SecondChance { get; set; }

        /// <summary>
        /// True only once a SecondChance exists with at least one entry, which HandleSecondChance
        /// builds when the response lists selections in error.
        /// </summary>
        public bool IsSecondChance
        {
            get { return SecondChance != null && SecondChance.AppSelectionBettingSlipVmSecondChances.Any(); }
        }

        /// <summary>
        /// A response amount of zero or below is reported as -1. For example, 0 gives -1 and 50
        /// gives 50.
        /// </summary>
        public decimal AllowedMaxStake
        {
            get { return _betResultApi.AllowedMaxAmount > 0 ? _betResultApi.AllowedMaxAmount : -1; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Does nothing when SelectionsInError is null or empty, and SecondChance keeps whatever
        /// value it had.
        /// </summary>
        public void HandleSecondChance()
        {
            if (_betResultApi.SelectionsInError != null && _betResultApi.SelectionsInError.Any())
            {
                SecondChance = new AppBetPlacementSecondChance();
                // NumOfBetsNotPlaced counts every selection in error, whatever the cause.
                SecondChance.NumOfBetsNotPlaced = _betResultApi.SelectionsInError.Count;

                foreach (SelectionInError selectionInError in _betResultApi.SelectionsInError)
                {
                    // First throws InvalidOperationException when no placed selection has this Id,
                    // so SelectionBettingPlaced must already hold every rejected selection.
                    IAppSelectionBettingSlipVm selection = SelectionBettingPlaced.First(s => s.Id == selectionInError.Id);

                    AppSelectionBettingSlipVmSecondChance appSelectionBettingSlipVmSecondChance = new AppSelectionBettingSlipVmSecondChance(selection);

                    if (selectionInError.OddsChanged)
                    {
                        SecondChance.SomethingUpdated = true;
                        appSelectionBettingSlipVmSecondChance.ChangeOdds(selectionInError.OddsNew);
                        appSelectionBettingSlipVmSecondChance.SomethingUpdated = true;
                        // The new odds go onto the second-chance copy and onto the placed
                        // selection itself.
                        selection.ChangeOdds(selectionInError.OddsNew);
                    }

                    // A selection whose odds and handicap both changed gets both updates here, and
                    // it is still one entry.
                    if (selectionInError.HandicapChanged)
                    {
                        SecondChance.SomethingUpdated = true;
                        appSelectionBettingSlipVmSecondChance.ChangeHandicap(selectionInError.HandicapNew);
                        appSelectionBettingSlipVmSecondChance.SomethingUpdated = true;
                        selection.ChangeHandicap(selectionInError.HandicapNew);


                    }

                    if (!selectionInError.OddsChanged && !selectionInError.HandicapChanged)
                    {
                        // consideriamo che se la selezione ha il fisso cota allora ce tipo error significa che è sospesa
                        SecondChance.SomethingSuspended = true;
                        appSelectionBettingSlipVmSecondChance.SomethingSuspended = true;
                    }


                    // Every selection in error gets one entry, whether updated or suspended, so
                    // the list length equals NumOfBetsNotPlaced.
                    SecondChance.AppSelectionBettingSlipVmSecondChances.Add(appSelectionBettingSlipVmSecondChance);
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Copies the API ticket into the app-side AamsTicketInfo field by field.
        /// </summary>
        AamsTicketInfo MapTicketInfo(TicketInfo ticketInfo)
        {
            return new AamsTicketInfo()
            {
                AamsUserId = ticketInfo.AamsUserId,
                FiscalCode = ticketInfo.FiscalCode,
                UserFiscalCode = ticketInfo.UserFiscalCode,
                LicenseId = ticketInfo.LicenseId,
                FirstName = ticketInfo.FirstName,
                LastName = ticketInfo.LastName,
                TimeStampt = ticketInfo.TimeStampt,
                TicketsMapping = ticketInfo.TicketsMapping,
                AreAllStakesConfirmed = ticketInfo.AreAllStakesConfirmed,
                HasPendingStakes = ticketInfo.HasPendingStakes
            };
        }

        #endregion

    }
}
