/*
 * Extends a system combination with the data needed to show it in full: a short name, a
 * description template, the minimum and maximum number of winning selections, and a settable
 * stake. The second constructor copies the code, caption, combination count and odds limits from
 * an existing combination and forwards them to the first.
 */
using System.Collections.Generic;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model;
using Global.Core.Helpers;

namespace Sport.Apps.Core.Vm
{
    public class AppFullSystemCombinationVm : AppSystemCombinationVm
    {
        #region Constructor
        public AppFullSystemCombinationVm(string code, string fullName, string shortName, string description,
                                          int choicesCombinationsCount, decimal minWinningOdds, decimal maxWinningOdds, int minimumWinningSelectionsCount, int maximumWinningSelectionsCount, List<List<int>> combinaisonsSelectionIdList)
            : base(fullName, code, choicesCombinationsCount, maxWinningOdds, minWinningOdds, combinaisonsSelectionIdList)
        {
            DescriptionTranslation = description;
            ShortName = shortName;
            MinimumWinningSelectionsCount = minimumWinningSelectionsCount;
            MaximumWinningSelectionsCount = maximumWinningSelectionsCount;
        }

        /// <summary>
        /// The source's Caption fills the fullName slot, and FullName below reads Caption back.
        /// </summary>
        public AppFullSystemCombinationVm(AppSystemCombinationVm systemCombinationVm, string shortName, string description, int minimumWinningSelectionsCount, int maximumWinningSelectionsCount, List<List<int>> combinaisonsSelectionIdList)
            :
            this(systemCombinationVm.Code, systemCombinationVm.Caption, shortName, description,
                systemCombinationVm.NumberOfCombinaisons,
                systemCombinationVm.MinWinningOdds,
                systemCombinationVm.MaxWinningOdds,
                minimumWinningSelectionsCount,
                maximumWinningSelectionsCount, combinaisonsSelectionIdList)
        {

        }
        #endregion

        #region Public Propeties

        public string FullName
        {
            get
            {
                return Caption;
            }
        }

        public decimal Stake {get;set;}

        public string ShortName { get; private set; }

        public int MinimumWinningSelectionsCount
        {
            get;
            private set;
        }

        public int MaximumWinningSelectionsCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Internal description template whose slider placeholders
        /// AppFullSystemCombinationWithStakeVm fills in.
        /// </summary>
        internal string DescriptionTranslation { get; private set; }

        #endregion

    }
}
