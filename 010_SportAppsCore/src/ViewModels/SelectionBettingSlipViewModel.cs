/*
 * Presents one betting-slip selection to the view, mostly through getters that read the current
 * Selection, and keeps a StakeViewModel in step with it. Stake edits flow back: when the stake
 * view model reports a "Stake" change, the value is written into the selection through
 * SimpleStake. Update swaps in a new selection, recomputes whether the stake can be edited, copies
 * in its stake, and then raises change notifications for every property. Whether the stake can be
 * edited depends on delete mode, disable mode and the error state, which is suspended, closed or
 * odds too low.
 */
using System;
using Apps.Core.Infrastructure.Mvvm;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.ViewModels.Stake;
using Sport.WebApi.Model;
using System.ComponentModel;

namespace Sport.Apps.Core.ViewModels
{
    public class SelectionBettingSlipViewModel : ViewModelBase
    {
        /// <summary>
        /// Set once in the constructor; Update does not change it.
        /// </summary>
        private readonly int _position;
        private bool _hasOverlay;
        private StakeViewModel _stake;
        private bool _selectedForRemoval;
        private bool _deleteModeActivate;
        private bool _disableModeActivate;

        public IAppSelectionBettingSlipVm Selection { get; private set; }

        public SelectionBettingSlipViewModel(IAppSelectionBettingSlipVm selection, int position, decimal minStakeAmount)
        {
            _position = position;
            // The stake starts from the selection's current stake and the given minimum amount.
            _stake = new StakeViewModel(selection.SimpleStake, minStakeAmount);
            // Subscribed before SetSelectionInternal assigns Stake.Stake, so if that assignment
            // raises "Stake", the value is written back to the selection.
            Stake.PropertyChanged += Stake_PropertyChanged;
            SetSelectionInternal(selection);
        }

        private void Stake_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the "Stake" property is copied back; other changes on the stake view model are
            // ignored here.
            if (e.PropertyName == "Stake")
            {
                SimpleStake = Stake.Stake;
            }
        }

        public void Update(IAppSelectionBettingSlipVm selection)
        {
            SetSelectionInternal(selection);
            // Every getter reads through Selection, so raising all changes refreshes bindings with
            // the new selection's data.
            RaiseAllPropertiesChanged();
        }

        private void SetSelectionInternal(IAppSelectionBettingSlipVm selection)
        {
            // Null is rejected before Selection is replaced, so a failed Update keeps the previous
            // selection.
            if (selection == null) throw new ArgumentNullException("selection");
            Selection = selection;
            // HasError reads the newly assigned Selection; for example, a suspended selection
            // turns off stake editing whatever the modes are.
            if (HasError)
                Stake.EditEnable = false;
            else
            {
                Stake.EditEnable = (!_deleteModeActivate && !_disableModeActivate) && !HasError;
            }
            // Runs after editability is set, so the stake shows the new selection's amount.
            Stake.Stake = selection.SimpleStake;
        }

        public int Id
        {
            get { return Selection.Id; }
        }

        public bool IsLive
        {
            get { return Selection.IsLive; }
        }

        public decimal SimpleStake
        {
            get { return Selection.SimpleStake; }
            set
            {
                Selection.SimpleStake = value;
                RaisePropertyChanged(() => SimpleStake);
            }
        }

        public int SportId
        {
            get { return Selection.SportId; }
        }

        public int Position
        {
            get { return _position; }
        }


        public string SelectionName
        {
            get { return Selection.SelectionName; }
        }

        public string EventName
        {
            get { return Selection.EventName; }
        }

        public string MarketName
        {
            // For example, "Match Result" becomes "Match Result :".
            get { return String.Format("{0} :",Selection.MarketName); }
        }

        public decimal Odds
        {
            get { return Selection.Odds; }
        }

        public bool OddsHasDecreased
        {
            get { return Selection.OddsHasDecreased; }
        }

        public bool OddsHasIncreased
        {
            get { return Selection.OddsHasIncreased; }
        }

        public bool HandicapHasDecreased
        {
            get { return Selection.HandicapHasDecreased; }
        }

        public bool HandicapHasIncreased
        {
            get { return Selection.HandicapHasIncreased; }
        }

        public bool IsSuspended
        {
            get { return Selection.Status == EnumSelectionStatus.Suspended; }
        }

        public bool IsClosed
        {
            get { return Selection.Status == EnumSelectionStatus.Closed; }
        }

        public bool IsOddsTooLow
        {
            get { return Selection.OddsTooLow; }
        }

        /// <summary>
        /// Odds that are too low block stake editing like the other errors, but they are left out
        /// of HasErrorAndShouldBeInPink.
        /// </summary>
        public bool HasError
        {
            get { return IsSuspended || IsClosed || IsOddsTooLow; }
        }

        public bool HasErrorAndShouldBeInPink
        {
            get { return IsSuspended || IsClosed; }
        }

        public bool HasOverlay
        {
            get { return _hasOverlay; }
            set
            {
                _hasOverlay = value;
                RaisePropertyChanged(() => HasOverlay);
            }
        }

        public bool IsMultipleFordidden
        {
            get { return Selection.IsMultipleFordidden; }
        }

        public bool IsMultiBoostEnabled
        {
            get { return Selection.IsMultiBoostEnabled; }
        }

        public bool IsAvailableForCashOut
        {
            get { return Selection.IsAvailableForCashOut; }
        }

        public StakeViewModel Stake
        {
            get { return _stake; }
        }

        public bool SelectedForRemoval
        {
            get { return _selectedForRemoval; }
            set
            {
                _selectedForRemoval = value;
                RaisePropertyChanged(() => SelectedForRemoval);
            }
        }

        public bool DeleteModeActivate
        {
            get { return _deleteModeActivate; }
            set
            {
                // Setting the same value again does nothing: no recomputation and no notification.
                if (_deleteModeActivate != value)
                {
                    _deleteModeActivate = value;
                    // Recomputed from delete mode, disable mode and the error state.
                    Stake.EditEnable = !_deleteModeActivate && !_disableModeActivate && !HasError;
                    RaisePropertyChanged(() => DeleteModeActivate);
                }

            }
        }

        public bool DisableModeActivate
        {
            get { return _disableModeActivate; }
            set
            {
                // Unlike DeleteModeActivate, this setter has no equality check, and its
                // recomputation leaves delete mode out.
                _disableModeActivate = value;
                Stake.EditEnable = !_disableModeActivate && !HasError;
                RaisePropertyChanged(() => DisableModeActivate);
            }
        }
    }
}
