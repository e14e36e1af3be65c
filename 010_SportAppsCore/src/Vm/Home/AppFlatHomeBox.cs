/*
 * A home box line carrying an event's date, name, id, competition, sport id and up to three
 * selections, plus a selection count. It holds data for binding only, and nothing here checks that
 * the count matches the selections that are set.
 */
using System;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Extension;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Vm.Home
{
    public class AppFlatHomeBox : AppFlatLine
    {
        public AppFlatHomeBox()
            : base(FlatLineIdSport.HomeBox)
        {

        }
        public DateTime EventDate { get; set; }
        public string EventName { get; set; }
        public int EventId { get; set; }
        public string CompetitionName { get; set; }
        public int SportId { get; set; }
        public int NumOfSelections { get; set; }

        public AppSelectionVm Selection1 { get; set; }
        public AppSelectionVm Selection2 { get; set; }
        public AppSelectionVm Selection3 { get; set; }

    }
}
