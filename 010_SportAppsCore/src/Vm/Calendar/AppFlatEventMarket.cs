/*
 * Holds one market for a calendar row: an id, a selection count and up to three selection slots.
 */
namespace Sport.Apps.Core.Vm.Calendar
{
    public class AppFlatEventMarket
    {
        public int Id { get; set; }

        public int NumOfSelections { get; set; }

        public AppSelectionVm Selection1 { get; set; }

        public AppSelectionVm Selection2 { get; set; }

        public AppSelectionVm Selection3 { get; set; }
    }
}
