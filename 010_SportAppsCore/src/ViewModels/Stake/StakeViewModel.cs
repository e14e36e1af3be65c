/*
 * Holds a stake amount being edited and exposes it as a decimal and as a string for binding. The
 * plus and minus commands step the stake by one and apply the minimum stake rule. Typed text goes
 * through SetCurrentEditStakeValue to an IStakeConversionStrategy, which is resolved from the Mvx
 * container on first use. Both paths write through the Stake setter, which raises change
 * notifications for Stake and StakeString.
 */
namespace Sport.Apps.Core.ViewModels.Stake
{
    using System.Text.RegularExpressions;
    using System.Windows.Input;

    using global::Apps.Core.Infrastructure.Commands;

    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;

    using Sport.Apps.Core.ViewModels.Stake.Strategy;

    public class StakeViewModel : MvxViewModel
    {
        private readonly decimal _minStakeAmount;

        private IStakeConversionStrategy _stakeConversionStrategy;

        private IStakeConversionStrategy StakeConversionStrategy
        {
            get
            {
                // Resolved lazily on the first text edit rather than in the constructor, so the
                // strategy must be registered by then; after that the instance is cached.
                return _stakeConversionStrategy ?? (_stakeConversionStrategy = Mvx.Resolve<IStakeConversionStrategy>());
            }
        }

        #region private fields
        private decimal _stake;
        private bool _editEnable;


        /// <summary>
        /// Matches text whose last character is a comma or a dot, e.g. "12,".
        /// </summary>
        private static readonly Regex EndsWithDotRegex = new Regex(@"^.*[,\.]$", RegexOptions.IgnoreCase);
        #endregion

        public StakeViewModel(decimal stake, decimal minStakeAmount = 0)
        {
            _stake = stake;
            _minStakeAmount = minStakeAmount;
            _editEnable = true;
        }

        #region public members

        public decimal Stake
        { 
            get
            {
                return _stake;
            }
            set
            {
                // Notifies only on a real change, and also for StakeString because that value is
                // derived from Stake.
                if (_stake != value)
                {
                    _stake = value;
                    RaisePropertyChanged(() => Stake);
                    RaisePropertyChanged(() => StakeString);
                }
            }
        }

        public decimal MinimumStakeAmount
        {
            get { return _minStakeAmount; }
        }

        public bool LastKeyTypedIsDot { get; set; }
        
        /// <summary>
        /// Formatted with the current culture's decimal separator.
        /// </summary>
        public string StakeString{ get { return Stake.ToString(); } }

        public bool EditEnable
        {
            get
            {
                return _editEnable;
            }
            set
            {
                if (_editEnable != value)
                {
                    _editEnable = value;
                    RaisePropertyChanged(() => EditEnable);
                }
            }
        }
        #endregion

        #region commands
        private IMvxCommand _minusStake;
        public ICommand MinusStake
        {
            get
            {
                // Created on first access and then reused, so every binding gets the same command.
                _minusStake = _minusStake ?? new Command(MinusStakeFunction);
                return _minusStake;
            }
        }

        private IMvxCommand _plusStake;
        public ICommand PlusStake
        {
            get
            {
                _plusStake = _plusStake ?? new Command(PlusStakeFunction);
                return _plusStake;
            }
        }
        #endregion

        #region commands functions

        /// <summary>
        /// Steps down by one; a result below the minimum drops to 0, not to the minimum. With
        /// minimum 2 and stake 2.5, 1.5 is below 2, so the stake becomes 0. With minimum 0 and
        /// stake 0.5, -0.5 also becomes 0.
        /// </summary>
        private void MinusStakeFunction()
        {
            var stake = Stake;
            var newStake = stake - 1;

            if (newStake < _minStakeAmount)
            {
                newStake = 0;
            }

            Stake = newStake;
        }

        /// <summary>
        /// Steps up by one and lifts the result to the minimum if needed. With minimum 5 and stake
        /// 0, 1 becomes 5; stake 5 becomes 6.
        /// </summary>
        private void PlusStakeFunction()
        {
            var stake = Stake;
            var newStake = stake + 1;

            if (newStake < _minStakeAmount)
            {
                newStake = _minStakeAmount;
            }

            Stake = newStake;
        }

        /// <summary>
        /// Both strategy calls get the raw text. The return value is the text the input should
        /// show, while Stake holds the parsed value.
        /// </summary>
        public string SetCurrentEditStakeValue(string text)
        {
            LastKeyTypedIsDot = EndsWithDotRegex.IsMatch(text);

            Stake = StakeConversionStrategy.ConvertStake(text);

            return StakeConversionStrategy.ConvertStakeDisplay(text);
            
        }

        #endregion
    }
}
