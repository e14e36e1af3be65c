/*
 * Turns the slip's current selections into system combinations and keeps the one the user picked,
 * together with a stake per bet. ComputeSystems must run before the other queries. It rebuilds
 * Choices and SystemsDispo, filters the view models by the minimum odds limit, and picks either a
 * default or a "dummy" placeholder. SystemIsValid compares the list against that placeholder, and
 * together with SystemIsAvailable it gates the odds, the number of bets and the winnings, which
 * fall back to zero.
 */
using System.Collections.Generic;
using System.Linq;
using Sport.Apps.Core.Vm;
using Sport.Business.Betting;
using Sport.Business.Enumerations.Translations;
using Sport.Common.Extensions;
using Sport.Apps.Core.Helpers;


namespace Sport.Apps.Core.Services
{
    class BettingSlipSystemService
    {
        private readonly IBettingSlipService _bettingSlipService;
        private readonly IBettingSlipConfigurationService _bettingSlipConfigurationService;

        private decimal _systemStake;
        /// <summary>
        /// View models offered to the user. After ComputeSystems the list is never empty, because
        /// it holds a "dummy" placeholder when nothing passes the odds filter.
        /// </summary>
        private List<AppSystemCombinationVm> _systemsVmDispo;
        /// <summary>
        /// Chosen system: null until ComputeSystems, then the first offered system or the
        /// placeholder.
        /// </summary>
        private AppSystemCombinationVm _selectedSystem;

        /// <summary>
        /// Every system combination from the last ComputeSystems, before the odds filter.
        /// </summary>
        internal List<SystemCombination> SystemsDispo { get; set; }
        internal List<Choice> Choices { get; set; }

        internal BettingSlipSystemService(
            IBettingSlipService bettingSlipService,
            IBettingSlipConfigurationService bettingSlipConfigurationService)

        {
            _bettingSlipService = bettingSlipService;
            _bettingSlipConfigurationService = bettingSlipConfigurationService;
        }

        internal void SetSystemStake(decimal stake)
        {
            _systemStake = stake;
        }

        internal decimal GetSystemsStake()
        {
            return _systemStake;
        }

        internal bool SystemIsAvailable()
        {
            // Systems need pre-live mode and between three and eight selections inclusive.
            return _bettingSlipService.CurrentModeIsPreLive()
                   && _bettingSlipService.GetSelections().Count() >= 3
                   && _bettingSlipService.GetSelections().Count() <= 8;
        }

        internal List<AppSystemCombinationVm> GetSystemsAvailable()
        {
            return _systemsVmDispo;
        }

        internal void SetSelectedSystem(AppSystemCombinationVm selectedSystem)
        {
            _selectedSystem = selectedSystem;
        }

        internal AppSystemCombinationVm GetSelectedSystem()
        {
            return _selectedSystem;
        }

        internal decimal GetSystemPotentialWinnings(bool taxed)
        {
            var systemPotentialWinning = decimal.Zero;

            if (_bettingSlipService.IsMultipleValid() &&
                SystemIsAvailable() &&
                SystemIsValid())
            {
                // Best case for the chosen system: stake 1.5 with MaxWinningOdds 40 gives 60
                // before tax.
                systemPotentialWinning = _systemStake * _selectedSystem.MaxWinningOdds;

                if (taxed)
                    systemPotentialWinning -= _bettingSlipService.ComputeSliderTax(true, systemPotentialWinning);
            }

            return systemPotentialWinning;
        }

        internal decimal GetSystemsOdds()
        {
            return SystemIsAvailable() && SystemIsValid()
                ? _selectedSystem.MaxWinningOdds
                : decimal.Zero;
        }

        internal bool SystemIsValid()
        {
            // A fresh placeholder is built on each call, only to compare captions.
            var dummySystem = GetDummySystem();

            // Valid means a non-empty list with no null entries and at least one caption other
            // than the placeholder's "dummy", so a list holding only the placeholder fails.
            bool systemIsValid = _systemsVmDispo != null
                                 && dummySystem != null
                                 && _systemsVmDispo.Any()
                                 && !_systemsVmDispo.Any(s => s == null)
                                 && _systemsVmDispo.Any(s => s.Caption != dummySystem.Caption);

            return systemIsValid;
        }

        internal void ComputeSystems()
        {
            // Rebuilt from scratch on each call, so choices removed from the slip disappear.
            Choices = new List<Choice>();
            _systemsVmDispo = new List<AppSystemCombinationVm>();

            var selections = _bettingSlipService.GetSelections();

            foreach (var selection in selections)
            {
                Choices.Add(new Choice(selection.Id, selection.Odds));
            }

            SystemsDispo = SystemCombination.CreateAllSystemCombinations(Choices);

            foreach (var system in SystemsDispo)
            {
                // Systems whose worst-case odds fall below MinimumOddsLimit are not offered, but
                // they stay in SystemsDispo.
                if (system.MinWinningOdds >= _bettingSlipConfigurationService.MinimumOddsLimit)
                    _systemsVmDispo.Add(SystemCombinationToSystemCombinationVm(system, Choices.Count));
            }

            // The default pick is the first offered system when the list is valid, otherwise null.
            _selectedSystem = GetDefaultSystem();

            // With nothing offered, the placeholder keeps the list and the selection non-null
            // while SystemIsValid stays false.
            if (_systemsVmDispo.IsNullOrEmpty())
            {
                _systemsVmDispo.Add(GetDummySystem());
                _selectedSystem = _systemsVmDispo[0];
            }
        }

        private AppSystemCombinationVm GetDummySystem()
        {
            return new AppSystemCombinationVm("dummy", "dummy", 1, 0m, 0m, new List<List<int>>());
        }

        private AppSystemCombinationVm GetDefaultSystem()
        {
            return SystemIsValid()
                ? _systemsVmDispo[0]
                : null;
        }

        /// <summary>
        /// BettingSlipSliderService also calls this, with both system combinations and its classic
        /// multiple.
        /// </summary>
        internal AppSystemCombinationVm SystemCombinationToSystemCombinationVm(Combination system, int selectionsCount)
        {
            var systemType = SportTranslationKeys.SystemStake.Translate();
            var systemCombinaisonNumberOfChoicesCombinations = system.ChoicesCombinations.Count;
            // Template placeholders are filled: %s% with the translated system stake text and %y%
            // with the selection count. A name such as "2/%y%" with 4 selections reads "2/4".
            var systemCombination1 = system.Template.Name.Replace("%s%", systemType).Replace("%y%", selectionsCount.ToString());
            // A count suffix with the translated "combinations" word is added only when there is
            // more than one combination.
            if (system.ChoicesCombinations.Count > 1)
                systemCombination1 = string.Format("{0} ({1} {2})", systemCombination1,
                                                         system.ChoicesCombinations.Count,
                                                         SportTranslationKeys.Combinations.Translate());

            var combinaisonsSelectionIdList = new List<List<int>>();

            // One id list per combination, in the combination's choice order.
            foreach (var cc in system.ChoicesCombinations)
            {
                var combinaisonSelection = new List<int>();
                combinaisonSelection.AddRange(cc.Choices.Select(c => c.ChoiceId));
                combinaisonsSelectionIdList.Add(combinaisonSelection);
            }

            var systemCombinaison = new AppSystemCombinationVm(systemCombination1, system.Template.Code,
                                          systemCombinaisonNumberOfChoicesCombinations,
                                          system.MaxWinningOdds,
                                          system.MinWinningOdds,
                                          combinaisonsSelectionIdList);

            return systemCombinaison;
        }

        internal int GetSystemNumberOfBets()
        {
            return SystemIsAvailable() && SystemIsValid()
                ? _selectedSystem.NumberOfCombinaisons
                : 0;
        }

        internal decimal GetTotalSystemStake()
        {
            // The stake is per bet: 1.5 on a system of 6 combinations totals 9, and the total is
            // zero when the system is unavailable or invalid.
            return _systemStake * GetSystemNumberOfBets();
        }
    }
}
