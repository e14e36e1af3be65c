/*
 * Converts web API competition models into app competition view models that carry only Id and
 * Name. The list method sends each item through the single-item method and keeps the input order.
 */
using System.Collections.Generic;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public class CompetitionBuilder
    {
        public static IEnumerable<AppCompetitionVm> MapApiCompetitions(IEnumerable<CompetitionVm> apiCompetitions)
        {
            var competitionList = new List<AppCompetitionVm>();

            // A null source gives an empty list, never null. Callers such as SportBuilder can
            // therefore pass the result straight into a collection constructor.
            if (apiCompetitions == null)
            {
                return competitionList;
            }

            foreach (var apiCompetition in apiCompetitions)
            {
                var competition = MapApiCompetition(apiCompetition);

                competitionList.Add(competition);
            }

            return competitionList;
        }

        /// <summary>
        /// Expects a non-null apiCompetition, because its properties are read without any check.
        /// </summary>
        public static AppCompetitionVm MapApiCompetition(CompetitionVm apiCompetition)
        {
            var appCompetition = new AppCompetitionVm
                           {
                               Id = apiCompetition.Id,
                               Name = apiCompetition.Name
                           };
            return appCompetition;
        }
    }
}
