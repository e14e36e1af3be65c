/*
 * Builds and tracks the list of bet variants that a betting slip slider steps through: an optional
 * all-singles entry, each percent-named system combination, and the full multiple as the last
 * entry. ComputeSystemsForSlider must run first, fed with system combinations and choices. It
 * rebuilds the list and moves the current position to the multiple. The stake, the current index
 * and the list are shared state read by the winnings, total stake and number-of-bets methods.
 * Those readers return zero or null unless the slip service and the system service report an
 * available, valid system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sport.Apps.Core;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Vm;
using Sport.Business.Betting;
using Sport.Business.Enumerations.Translations;


namespace Sport.Apps.Core.Services
{
    class BettingSlipSliderService
    {
        /// <summary>
        /// Codes for the multiple's classic combination template and for the all-singles view
        /// model.
        /// </summary>
        internal const string MultipleCombinaisonCode = "multi";
        internal const string SimpleCombinaisonCode = "simple";

        /// <summary>
        /// The maximum number of selections allows to use betslip slider. More selections are to slow to handle.
        /// </summary>
        private const int MaximumSelectionsCountForSlider = 8;

        private readonly IBettingSlipService _bettingSlipService;
        private readonly BettingSlipSystemService _bettingSlipSystemService;
        private readonly IBettingSlipConfigurationService _bettingSlipConfigurationService;
        /// <summary>
        /// Stake for each bet of the current entry; the total stake and the potential winnings
        /// multiply it.
        /// </summary>
        private decimal _sliderStake;
        /// <summary>
        /// Entries in slider order. It is null until ComputeSystemsForSlider runs with at least one
        /// choice, and empty when no system combinations were supplied.
        /// </summary>
        private List<AppFullSystemCombinationVm> _systemsVmDispoForSlider = null;
        /// <summary>
        /// True only when the all-singles entry was placed at index 0 of the list.
        /// </summary>
        private bool _hasSimpleCombinaison;

        public BettingSlipSliderService(
            IBettingSlipService bettingSlipService,
            BettingSlipSystemService bettingSlipSystemService,
            IBettingSlipConfigurationService bettingSlipConfigurationService)
        {

            _bettingSlipService = bettingSlipService;
            _bettingSlipSystemService = bettingSlipSystemService;
            _bettingSlipConfigurationService = bettingSlipConfigurationService;
        }

        public bool IsActive { get; set; }

        public void SetSliderStake(decimal stake)
        {
            _sliderStake = stake;
        }

        public decimal GetSliderStake()
        {
            return _sliderStake;
        }


        /// <summary>
        /// Needs pre-live mode, a valid system list, at most eight selections and a valid multiple,
        /// so nine selections alone make this false.
        /// </summary>
        public bool IsSliderAvailable()
        {
            return _bettingSlipService.CurrentModeIsPreLive()
                   && _bettingSlipSystemService.SystemIsValid()
                   && _bettingSlipService.GetNumberOfSelections() <= MaximumSelectionsCountForSlider
                   && _bettingSlipService.IsMultipleValid();
        }

        /// <summary>
        /// Returns the field itself, so it reflects the last ComputeSystemsForSlider call and is
        /// null before any call.
        /// </summary>
        public IReadOnlyCollection<AppFullSystemCombinationVm> GetAvailableSystemsForSlider()
        {
            return _systemsVmDispoForSlider;
        }

        public AppFullSystemCombinationWithStakeVm CurrentSystemCombination
        {
            get
            {
                // Returns null before indexing when the slip service reports systems unavailable
                // or the system service finds no valid system.
                if (!_bettingSlipService.SystemIsAvailable() || !_bettingSlipSystemService.SystemIsValid()) return null;

                var current = _systemsVmDispoForSlider[CurrentSystemCombinationIndex];
                // Pairs the chosen entry with the shared slider stake.
                return new AppFullSystemCombinationWithStakeVm(current, _sliderStake);
            }
        }

        public void SetCurrentSystemCombination(int systemCombinationIndex)
        {
            // Bounds come from the current list, so an index that was valid before a recompute can
            // be rejected after it.
            if (systemCombinationIndex < 0 || systemCombinationIndex >= _systemsVmDispoForSlider.Count)
            {
                throw new ArgumentOutOfRangeException("systemCombinationIndex", systemCombinationIndex, "Parameter is out of list range.");
            }
            CurrentSystemCombinationIndex = systemCombinationIndex;
        }

        public bool IsSimpleCombinaison
        {
            // Index 0 holds the singles entry only when one was added; otherwise index 0 is the
            // first system and this stays false.
            get { return _hasSimpleCombinaison && CurrentSystemCombinationIndex == 0; }
        }

        public bool IsMultiCombinaison
        {
            // ComputeSystemsForSlider appends the multiple last whenever it fills the list, so the
            // last index identifies it.
            get { return CurrentSystemCombinationIndex == (_systemsVmDispoForSlider.Count - 1); }
        }

        /// <summary>
        /// Position in _systemsVmDispoForSlider; each full compute sets it to the last entry, the
        /// multiple.
        /// </summary>
        private int CurrentSystemCombinationIndex { get; set; }


        internal void ComputeSystemsForSlider(List<SystemCombination> systemsDispo, List<Choice> choices)
        {
            // Null or empty choices return before the list is rebuilt, so the previous list and
            // index stay in place.
            if (choices == null || !choices.Any())
                return;

            var taxationText = SportMobileTranslationKeys.NetAmount.Translate();

            var numberOfChoices = choices.Count;
            // The list is reset before the system check, so an empty systemsDispo leaves an empty
            // list with no multiple entry.
            _systemsVmDispoForSlider = new List<AppFullSystemCombinationVm>();
            _hasSimpleCombinaison = false;

            if (!systemsDispo.Any())
                return;

            var simple = GetSimpleCombinaison();

            // The singles entry goes first, and only when it counts at least one combination.
            if (simple != null && simple.NumberOfCombinaisons > 0)
            {
                _systemsVmDispoForSlider.Add(simple);
                _hasSimpleCombinaison = true;
            }
            foreach (var combinaison in systemsDispo)
            {
                // Only templates whose name contains '%' count as systems, because IndexOf returns
                // -1 when the character is absent. The cast below relies on such templates being
                // SystemTemplate instances.
                if (combinaison.Template.Name.IndexOf('%') <= -1) continue;

                var systemTemplate = (SystemTemplate)combinaison.Template;
                var nbrSelections = numberOfChoices;
                var pMin = systemTemplate.PMin;
                // The slider label is the template's PMin over the number of choices, e.g. PMin 2
                // with 4 choices gives "2/4".
                var combinaisonForSlider = string.Format("{0}/{1}", pMin, nbrSelections);

                var appSystemCombinationVm = _bettingSlipSystemService.SystemCombinationToSystemCombinationVm(combinaison, numberOfChoices);

                _systemsVmDispoForSlider.Add(new AppFullSystemCombinationVm(
                    appSystemCombinationVm,
                    combinaisonForSlider,
                    taxationText,
                    pMin,
                    nbrSelections, appSystemCombinationVm.CombinaisonsSelectionIdList));
            }
            // The multiple is appended last and becomes the current entry. With a singles entry
            // and two systems, the list is singles, system, system, multiple, and the index starts
            // at 3.
            _systemsVmDispoForSlider.Add(GetMultiCombinaison(choices));

            CurrentSystemCombinationIndex = _systemsVmDispoForSlider.Count - 1;
        }

        internal decimal GetSliderPotentialWinnings()
        {
            // Same gate as GetSliderNumberOfBets, so winnings and bet count fall to zero together.
            if (_bettingSlipService.IsMultipleValid() && _bettingSlipService.SystemIsAvailable() && _bettingSlipSystemService.SystemIsValid())
            {
                // Best-case odds of the current entry; e.g. stake 2 with MaxWinningOdds 15.5 gives
                // 31.
                var fixedOdds = _systemsVmDispoForSlider[CurrentSystemCombinationIndex].MaxWinningOdds;
                return _sliderStake * fixedOdds;
            }
            return 0m;
        }

        internal decimal GetTotalSliderStake()
        {
            if (!_bettingSlipService.IsMultipleValid())
            {
                return decimal.Zero;
            }

            // The stake is per bet, so stake 2 on an entry with 6 combinations totals 12. The bet
            // count is itself zero when systems are unavailable or invalid.
            return _sliderStake * GetSliderNumberOfBets();
        }
        internal int GetSliderNumberOfBets()
        {
            return _bettingSlipService.IsMultipleValid() && _bettingSlipService.SystemIsAvailable() && _bettingSlipSystemService.SystemIsValid()
                ? _systemsVmDispoForSlider[CurrentSystemCombinationIndex].NumberOfCombinaisons
                : 0;
        }

        internal AppFullSystemCombinationVm GetMultiCombinaison(List<Choice> choices)
        {
            var combinaisonType = SportTranslationKeys.Multiple.Translate();
            var betType = SportTranslationKeys.MultipleBet.Translate();
            var taxationText = SportMobileTranslationKeys.MultipleNetAmount.Translate();

            var numberOfChoices = choices.Count;
            // One classic combination over all choices, under the "multi" code and the translated
            // bet type.
            var combinaison = ClassicCombination.CreateClassicCombination(new Sport.Business.Betting.ClassicCombinationTemplate(MultipleCombinaisonCode, betType), choices);

            var appSystemCombinationVm = _bettingSlipSystemService.SystemCombinationToSystemCombinationVm(combinaison, numberOfChoices);


            // The choice count fills both the PMin and the selection-count slots, so a multiple of
            // 5 choices is described as 5 of 5.
            return new AppFullSystemCombinationVm(
                                                            appSystemCombinationVm,
                                                            combinaisonType,
                                                            taxationText,
                                                            numberOfChoices,
                                                            numberOfChoices,appSystemCombinationVm.CombinaisonsSelectionIdList);

        }

        internal AppFullSystemCombinationVm GetSimpleCombinaison()
        {
            // Running sum and minimum of the qualifying odds; 99999 is only a high starting value,
            // so the first qualifying odds replace it.
            var fullCotat = decimal.Zero;
            var minCotat = 99999M;
            var selections = new List<Vm.IAppSelectionBettingSlipVm>();

            foreach (var selection in _bettingSlipService.GetSelections())
            {
                // Selections below MinimumOddsLimit are left out of the singles entry entirely.
                if (selection.Odds >= _bettingSlipConfigurationService.MinimumOddsLimit)
                {
                    fullCotat += selection.Odds;

                    if (selection.Odds < minCotat)
                    {
                        minCotat = selection.Odds;
                    }

                    selections.Add(selection);
                }
            }

            var combinaisonType = SportTranslationKeys.Single.Translate();
            var taxationText = SportMobileTranslationKeys.SimpleNetAmount.Translate();

            // For odds 1.5, 2.0 and 3.0, all at or above the limit, this gets minCotat 1.5,
            // fullCotat 6.5 and one id list holding the three selection ids. If none qualify, both
            // counts are 0 and minCotat stays 99999.
            var combinaison = new AppFullSystemCombinationVm(SimpleCombinaisonCode,
                combinaisonType,
                combinaisonType,
                taxationText,
                selections.Count,
                minCotat,
                fullCotat,
                1,
                selections.Count, new List<List<int>> { selections.Select(s => s.Id).ToList() });

            return combinaison;
        }
    }
}
