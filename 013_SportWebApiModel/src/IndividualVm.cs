/*
 * An individual contestant that may belong to a team, and a team contestant that lists its
 * individuals.
 */
using System.Collections.Generic;

namespace Sport.WebApi.Model
{
    public class IndividualVm : ContestantVm
    {
        public int? TeamId { get; set; }

        public TeamVm Team { get; set; }
    }

    public class TeamVm : ContestantVm
    {
        public IList<IndividualVm> Individuals { get; set; }
    }
}
