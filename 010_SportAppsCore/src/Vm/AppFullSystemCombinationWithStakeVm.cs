/*
 * Pairs a full system combination with a stake and fills in its description for that stake. The
 * constructor copies the name, code and combination count. It then computes the lowest and highest
 * potential winnings as the odds limits times the stake. Finally it replaces each slider
 * placeholder in the template with those amounts and the winning-selection counts.
 */
using Global.Core.Helpers;
using System;

namespace Sport.Apps.Core.Vm
{
    public class AppFullSystemCombinationWithStakeVm
    {
        #region Constructor

        public AppFullSystemCombinationWithStakeVm(AppFullSystemCombinationVm systemCombination, decimal stake)
        {
            SystemCombination = systemCombination;

            // A null combination throws ArgumentNullException. Its DescriptionTranslation must
            // also be non-null for the replacements below.
            if (systemCombination == null)
                throw new ArgumentNullException("systemCombination");

            FullName = systemCombination.FullName;
            Code = systemCombination.Code;
            NumberOfCombinaisons = systemCombination.NumberOfCombinaisons;

            // For example, MinWinningOdds 2.5 and MaxWinningOdds 12 with a stake of 10 give 25 and
            // 120.
            decimal potentialWinningMin = systemCombination.MinWinningOdds * stake;
            decimal potentialWinningMax = systemCombination.MaxWinningOdds * stake;

            var minimumWinningSelectionsCount = systemCombination.MinimumWinningSelectionsCount;
            var maximumWinningSelectionsCount = systemCombination.MaximumWinningSelectionsCount;

            // Each placeholder ends in %, so %sliderNbBets% never matches inside %sliderNbBetsMin%
            // and the order of replacements does not matter. %sliderNbBets% and
            // %sliderPotentialWinnings% take the maximum values.
            Description = systemCombination.DescriptionTranslation.Replace("%sliderNbBets%", systemCombination.MaximumWinningSelectionsCount.ToString())
                .Replace("%sliderPotentialWinnings%", potentialWinningMax.FormatAmountWithDevise())
                .Replace("%sliderPotentialWinningsMin%", potentialWinningMin.FormatAmountWithDevise())
                .Replace("%sliderPotentialWinningsMax%", potentialWinningMax.FormatAmountWithDevise())
                .Replace("%sliderNbBetsMin%", minimumWinningSelectionsCount.ToString())
                .Replace("%sliderNbBetsMax%", maximumWinningSelectionsCount.ToString());
        }


        #endregion

        #region Public Properties

        public string FullName { get; private set; }

        public string Description { get; private set; }

        public string Code { get; private set; }

        public int NumberOfCombinaisons { get; private set; }

        public AppFullSystemCombinationVm SystemCombination { get; set; }

        #endregion
    }
}
