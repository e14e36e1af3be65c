/*
 * Extends the shared sport base with the sport's competitions.
 */
using System.Collections.Generic;
using Sport.WebApi.Model.Shared;

namespace Sport.WebApi.Model
{
    public class SportVm : SportBaseVm
    {
        public IEnumerable<CompetitionVm> Competitions { get; set; }
    }
}
