/*
 * Maps API sports to app sport view models, with each sport's competitions mapped through
 * CompetitionBuilder into an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public class SportBuilder
    {
        public static IEnumerable<AppSportVm> MapApiSports(IEnumerable<SportVm> apiSports)
        {
            var sportList = new List<AppSportVm>();

            // A null source gives an empty list, never null.
            if (apiSports == null) return sportList;

            foreach (var apiSport in apiSports)
            {
                var sport = MapApiSport(apiSport);

                sportList.Add(sport);
            }

            return sportList;
        }

        public static AppSportVm MapApiSport(SportVm apiSport)
        {
            // Null Competitions give an empty collection, since CompetitionBuilder returns an
            // empty list for null. apiSport itself must be non-null.
            var apiCompetitions = CompetitionBuilder.MapApiCompetitions(apiSport.Competitions);

            var appSport = new AppSportVm
            {
                Id = apiSport.Id,
                Name = apiSport.Name,
                Competitions = new ObservableCollection<AppCompetitionVm>(apiCompetitions)
            };
            
            return appSport;
        }

    }
}
