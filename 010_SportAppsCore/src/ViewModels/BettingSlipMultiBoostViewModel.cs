/*
 * Holds the state of a multiple-bet boost shown on a betting slip: the bonus percentage and
 * amount, whether the bonus is limited, and how many more eligible selections unlock the next
 * boost step. Several members have no backing field and are computed from others. For that reason
 * each setter stores its value and then raises change notifications for the flags and translation
 * keys that read it, so bindings refresh those computed members too.
 */
using System;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Vm;
using Sport.Business.Enumerations.Translations;

namespace Sport.Apps.Core.ViewModels
{
    public class BettingSlipMultiBoostViewModel : MvxNotifyPropertyChanged
    {
        private readonly AppSportTranslationVm _nextBonusSingularTranslation;
        private readonly AppSportTranslationVm _nextBonusPluralTranslation;
        private readonly AppSportTranslationVm _bonusRegularTranslation;
        private readonly AppSportTranslationVm _bonusLimitedTranslation;
        private int _numberEligibleSelections;
        private decimal _amount;
        private bool _isLimited;
        private decimal _percentage;
        private int _nextBonusNumberSelections;
        private decimal _nextBonusPercentage;

        public BettingSlipMultiBoostViewModel()
        {
            // Each formatter lambda reads the property when it runs, not at construction, so later
            // changes to NextBonusPercentage still appear; "F2" gives two decimals, e.g. 10
            // becomes "10.00".
            _nextBonusSingularTranslation = new AppSportTranslationVm(SportMobileTranslationKeys.AddMoreEligibleBetsSingular, s => s.Replace("{nextBoostStepPercentage}", NextBonusPercentage.ToString("F2")));
            // The plural text also fills in the number of selections still needed, taken from
            // DeltaSelectionsToNextBonus.
            _nextBonusPluralTranslation = new AppSportTranslationVm(SportMobileTranslationKeys.AddMoreEligibleBetsPlural, s => s.Replace("{nextBoostStepPercentage}", NextBonusPercentage.ToString("F2")).Replace("{deltaEligibleBets}", DeltaSelectionsToNextBonus.ToString()));
            _bonusRegularTranslation = new AppSportTranslationVm(SportMobileTranslationKeys.IncludingMultipleBoost, s => s.Replace("{boostPercentage}", Percentage.ToString("F2")));
            // With a null formatter, the limited-bonus text gets no placeholder substitution.
            _bonusLimitedTranslation = new AppSportTranslationVm(SportMobileTranslationKeys.IncludingLimitedBonus, null);
        }

        public int Id { get; set; }

        public bool HasBonusWithPositiveAmount
        {
            get { return Amount > 0; }
        }

        public bool HasBonus
        {
            get { return Percentage > 0; }
        }

        /// <summary>
        /// True while the slip is short of the next step; e.g. 3 eligible selections against a next
        /// step of 5 gives a delta of 2.
        /// </summary>
        public bool HasNextBonus
        {
            get { return DeltaSelectionsToNextBonus > 0; }
        }

        public AppSportTranslationVm BonusTranslationKey
        {
            get 
            {
                if (IsLimited)
                    return _bonusLimitedTranslation;
                return _bonusRegularTranslation;
            }
        }

        public AppSportTranslationVm NextBonusTranslationKey
        {
            get
            {
                // A delta of exactly 1 picks the singular text; any other value, including 0 or a
                // negative delta, falls through to the plural one.
                switch (DeltaSelectionsToNextBonus)
                {
                    case 1:
                        return _nextBonusSingularTranslation;
                    default:
                        return _nextBonusPluralTranslation;
                }
            }
        }

        public int NumberEligibleSelections
        {
            get { return _numberEligibleSelections; }
            set
            {
                // Equal values return early, so assigning the same value raises no notifications.
                if (_numberEligibleSelections == value)
                    return;
                _numberEligibleSelections = value;
                // The computed members that read this count have no field of their own, so their
                // bindings refresh only through these explicit notifications.
                RaisePropertyChanged(() => HasBonus);
                RaisePropertyChanged(() => HasNextBonus);
                RaisePropertyChanged(() => NextBonusTranslationKey);
            }
        }

        public decimal Amount
        {
            get { return _amount; }
            set
            {
                if (_amount == value)
                    return;
                _amount = value;
                // HasBonusWithPositiveAmount is computed from Amount, so it must be notified
                // alongside it.
                RaisePropertyChanged(() => HasBonusWithPositiveAmount);
                RaisePropertyChanged(() => Amount);
            }
        }

        public bool IsLimited
        {
            get { return _isLimited; }
            set
            {
                if (_isLimited == value)
                    return;
                _isLimited = value;
                RaisePropertyChanged(() => BonusTranslationKey);
            }
        }

        public decimal Percentage
        {
            get { return _percentage; }
            set
            {
                if (_percentage == value)
                    return;
                _percentage = value;
                RaisePropertyChanged(() => HasBonus);
                RaisePropertyChanged(() => BonusTranslationKey);
            }
        }

        public int NextBonusNumberSelections
        {
            get { return _nextBonusNumberSelections; }
            set
            {
                if (_nextBonusNumberSelections == value)
                    return;
                _nextBonusNumberSelections = value;
                RaisePropertyChanged(() => HasBonus);
                RaisePropertyChanged(() => HasNextBonus);
                RaisePropertyChanged(() => NextBonusTranslationKey);
            }
        }

        public decimal NextBonusPercentage
        {
            get { return _nextBonusPercentage; }
            set
            {
                if (_nextBonusPercentage == value)
                    return;
                _nextBonusPercentage = value;
                RaisePropertyChanged(() => NextBonusTranslationKey);
            }
        }

        public int DeltaSelectionsToNextBonus
        {
            // This can be zero or negative once the eligible count reaches or passes the next
            // step; e.g. 5 of 5 gives 0, which makes HasNextBonus false.
            get { return NextBonusNumberSelections - NumberEligibleSelections; }
        }

        public bool IsVisible { get; set; }

        public AppSportTranslationVm WarningTranslationKey { get; set; }
        public bool HasWarnings
        {
            // Casting both sides to object forces a reference comparison against the shared Empty
            // instance, bypassing any == overload on the type.
            get { return (object)WarningTranslationKey != (object)AppSportTranslationVm.Empty; }
        }
    }
}
