/*
 * A row that lets the user choose how much of a bet to cash out with a slider, between
 * MinCashOutAmount and MaxCashOutAmount. Views bind to slider values in a device-specific scale,
 * and two private helpers convert between that scale and a money amount. Setting CashOutAmount
 * rounds it to cents, recomputes StakeToWithdraw through CashOutCalculator and raises the
 * dependent text and slider notifications. The cash-out command packs the current values into a
 * PlaceCashOutModel and awaits the ProcessCashOut delegate supplied by the owner; it is disabled
 * while the row is suspended. Closing the slider resets the amount to the maximum.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Platforms;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Helpers;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Calculators;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Helpers;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.Vm.Flat.CashOut
{
    public class AppFlatCashOutSlider : AppFlatLine
    {
        private decimal _stake;
        private decimal _stakeToWithdraw;
        private decimal _cashoutAmount;
        private decimal _maxCashOutAmount;
        private decimal _minCashOutAmount;
        private bool _displayCashOutSlider;

        public decimal SliderCashOutAmount
        {
            get { return GetSliderValueFromValue(CashOutAmount); }
            set { CashOutAmount = GetValueFromSliderValue(value); }
        }

        private decimal GetValueFromSliderValue(decimal value)
        {
            switch (Platform.Device)
            {
                case Device.Droid:
                    // Android seek bar value (whole) is a percent offset from 1: slider 0 gives 1,
                    // slider 50 gives 1.5, as the cash-out adapter reads and sets its progress.
                    return (value + 100)/100;
                case Device.WindowsPhone:
                    // Windows Phone slider runs 0..1 across Min..Max: with Min 2 and Max 12, slider 0.5
                    // gives 7.
                    return (MaxCashOutAmount - MinCashOutAmount) * value + MinCashOutAmount;
                default:
                    return value;
            }
        }

        private decimal GetSliderValueFromValue(decimal value)
        {
            switch (Platform.Device)
            {
                case Device.Droid:
                    // Inverse of the Droid mapping above: an amount of 1.5 gives slider 50, and 1
                    // gives 0.
                    return (value - 1) * 100;
                case Device.WindowsPhone:
                    var diff = MaxCashOutAmount - MinCashOutAmount;
                    // Inverse of the Windows Phone mapping: with Min 2 and Max 12, an amount of 7
                    // gives 0.5. When Min equals Max, the slider is pinned at 0 instead of
                    // dividing by zero.
                    return diff == 0 ? 0 : (value - MinCashOutAmount) / diff;
                // Other platforms bind the slider directly to the amount, with no scaling.
                default:
                    return value;
            }
        }
                 
        /// <summary>
        /// In slider scale: on Windows Phone this is 1 when Max differs from Min, and 0 when they
        /// are equal.
        /// </summary>
        public decimal SliderMaxCashOutAmount
        {
            get { return GetSliderValueFromValue(MaxCashOutAmount); }
        }

        public ICommand ToggleCashOutStateChangedCommand { get; private set; }
        public ICommand CashOutClickCommand { get; private set; }
        public ICommand StakeTooltipClickCommand { get; private set; }

        // Stakes
        public decimal StakeAmount
        {
            get { return _stake; }
            set
            {
                // Dependent notifications fire only when the stake actually changed.
                if (SetProperty(ref _stake, value))
                {
                    RaisePropertyChanged(() => DisplayStakeTooltip);
                    RaisePropertyChanged(() => StakeAmountSliderValue);
                }
            }
        }

        public decimal StakeAmountSliderValue
        {
            get { return GetSliderValueFromValue(StakeAmount); }
        }

        public decimal StakeToWithdraw
        {
            get { return _stakeToWithdraw; }
            set { if (SetProperty(ref _stakeToWithdraw, value)) RaisePropertyChanged(() => StakeToWithdrawText); }
        }

        private readonly Lazy<string> _cashoutInitialStakeTranslation = new Lazy<string>(() => SportMobileTranslationKeys.CashoutWithInitialStake.Translate());
        public string StakeToWithdrawText
        {
            // The translated pattern is loaded once per row through the Lazy, then formatted with
            // the stake amount and currency as its first argument.
            get { return string.Format(_cashoutInitialStakeTranslation.Value, StakeToWithdraw.FormatAmountWithDevise()); }
        }

        // CashOut
        public decimal CashOutAmount
        {
            get { return _cashoutAmount; }
            set
            {
                // The check uses the unrounded input. Example: with 5.00 stored, 5.004 passes this
                // check, rounds back to 5.00, and SetProperty then reports no change, so nothing
                // is recalculated.
                if (_cashoutAmount != value)
                {
                    // AwayFromZero sends midpoints up in magnitude: 3.125 becomes 3.13, where the
                    // default banker's rounding would give 3.12.
                    var roundedValue = Math.Round(value, 2, MidpointRounding.AwayFromZero);

                    if (SetProperty(ref _cashoutAmount, roundedValue))
                    {
                        // Recomputed from the stake, the maximum and the new rounded amount on
                        // each change; the StakeToWithdraw setter raises StakeToWithdrawText
                        // itself.
                        StakeToWithdraw = CashOutCalculator.GetStakeToWithdrawValue(StakeAmount, MaxCashOutAmount, CashOutAmount);
                        RaisePropertyChanged(() => CashOutAmountText);
                        RaisePropertyChanged(() => SliderCashOutAmount);
                        RaisePropertyChanged(() => IsMinCashOutAmountVisible);
                        RaisePropertyChanged(() => StakeAmountSliderValue);
                    }
                }
            }
        }

        private readonly Lazy<string> _cashoutLabelTranslation = new Lazy<string>(() => SportMobileTranslationKeys.CashoutLabel.Translate());
        private readonly Lazy<string> _cashoutSuspendedTranslation = new Lazy<string>(() => SportMobileTranslationKeys.CashoutSuspended.Translate());
        public string CashOutAmountText
        {
            get
            {
                // Suspension takes priority, and the amount is hidden behind the suspended label.
                return IsSuspended
                    ? _cashoutSuspendedTranslation.Value
                    : string.Join(" ", _cashoutLabelTranslation.Value, CashOutAmount.FormatAmountWithDevise());
            }
        }

        public decimal InitialSliderCashOutAmount { get; set; }

        public decimal MaxCashOutAmount
        {
            get { return _maxCashOutAmount; }
            // Min and Max raise only their own notification; the slider values derived from them
            // are not re-raised here.
            set { SetProperty(ref _maxCashOutAmount, value); }
        }

        public decimal MinCashOutAmount
        {
            get { return _minCashOutAmount; }
            set { SetProperty(ref _minCashOutAmount, value); }
        }

        public bool IsMinCashOutAmountVisible
        {
            get
            {
                // The value is the share of the Min..Max range covered by the amount. With Min 2
                // and Max 12, an amount of 5 gives 30 percent and is visible, while 3 gives 10 and
                // is hidden. When Min equals Max the result is 0, so it is hidden.
                var diff = (MaxCashOutAmount - MinCashOutAmount);
                var percent = diff == 0 ? 0 : ((CashOutAmount - MinCashOutAmount)*100)/diff;
                return percent > 20;
            }
        }

        // Layout
        public bool DisplayCashOutSlider
        {
            get { return _displayCashOutSlider; }
            set
            {
                // Opening keeps the current amount. Closing assigns Max through the CashOutAmount
                // setter, which also recomputes StakeToWithdraw.
                SetProperty(ref _displayCashOutSlider, value);

                // When closing the slider -> reset cashout amount
                if (!_displayCashOutSlider)
                    CashOutAmount = MaxCashOutAmount;
            }
        }

        public bool DisplayStakeTooltip
        {
            // True only when the stake lies inside the inclusive Min..Max range, the same range
            // the stake tooltip click moves the slider within.
            get { return MaxCashOutAmount >= StakeAmount && StakeAmount >= MinCashOutAmount; }
        }

        // General
        public bool IsPartialCashoutAllowed { get; set; }
        public bool HasDonePartialCashout { get; set; }
        public string StakeWithSemicolonLabel
        {
            get
            {
                // After a partial cash-out, the mobile stake label is used instead of the label
                // with a trailing colon.
                return HasDonePartialCashout
                    ? SportMobileTranslationKeys.Stake.Translate()
                    : SportTranslationKeys.StakeWithSemicolon.Translate();
            }
        }
        public bool IsSuspended { get; set; }
        /// <summary>
        /// Reuses the colon label with every colon removed and surrounding whitespace trimmed.
        /// </summary>
        public string StakeText { get { return SportTranslationKeys.StakeWithSemicolon.Translate().Replace(":", "").Trim(); } }
        public int Id { get; set; }
        public bool IsLive { get; set; }
        public bool IsPreliveOnLive { get; set; }
        /// <summary>
        /// Supplied by the owner of the row; while it is null, the cash-out click does nothing.
        /// </summary>
        public Delegates.Delegate.ExecuteActionAsync<PlaceCashOutModel> ProcessCashOut { get; set; }

        public DateTime Date { get; set; }
        public string Reference { get; set; }
        public string BetType { get; set; }
        public decimal PotentialWinnings { get; set; }

        public AppFlatCashOutSlider() 
            : base(FlatLineIdSport.CashOutSlider)
        {
            // Commands are built once here, and the async cash-out command checks
            // CanCashOutClickBeExecuted before running.
            ToggleCashOutStateChangedCommand = new MvxCommand(OnToggleCashOutStateChanged);
            CashOutClickCommand = new AsyncCommand(OnCashOutClick, CanCashOutClickBeExecuted);
            StakeTooltipClickCommand = new MvxCommand(OnStakeTooltipClick);
        }

        private void OnToggleCashOutStateChanged()
        {
            DisplayCashOutSlider = !DisplayCashOutSlider;
        }

        private void OnStakeTooltipClick()
        {
            // Converting the stake to slider scale and assigning it through SliderCashOutAmount
            // converts it back, so CashOutAmount becomes the stake rounded to cents. The explicit
            // raises refresh the slider and min label even when the amount already equalled the
            // stake and its setter raised nothing.
            SliderCashOutAmount = GetSliderValueFromValue(StakeAmount);
            RaisePropertyChanged(() => SliderCashOutAmount);
            RaisePropertyChanged(() => IsMinCashOutAmountVisible);
        }

        private async Task OnCashOutClick()
        {
            if (ProcessCashOut != null)
            {
                var placeCashOutDto = new PlaceCashOutModel
                {
                    CashOutAmount = CashOutAmount,
                    StakeAmountWithdrawn = StakeToWithdraw,
                    IsTotalCashOut = CashOutAmount == MaxCashOutAmount,
                    StakeId = Id,
                    IsLive = IsLive,
                    IsPreliveOnLive = IsPreliveOnLive
                };

                await ProcessCashOut(placeCashOutDto);
            }
        }

        public bool CanCashOutClickBeExecuted()
        {
            // Suspension is the only condition checked; a null ProcessCashOut still leaves the
            // command enabled.
            return !IsSuspended;
        }
    }
}
