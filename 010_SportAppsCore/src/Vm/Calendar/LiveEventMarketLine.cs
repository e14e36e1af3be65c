/*
 * The live counterpart of the event market line. It holds an id, a selection count and up to three
 * selections, and computes the longest selection name the same way, but has no event name or
 * streaming flag.
 */
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm.Calendar
{
    public class LiveEventMarketLine : AppFlatLine
    {
        public LiveEventMarketLine()
            : base(FlatLineIdSport.LiveEventMarket)
        {
        }
        public int Id { get; set; }
        public int NumOfSelections { get; set; }

        public AppSelectionVm Selection1 { get; set; }
        public AppSelectionVm Selection2 { get; set; }
        public AppSelectionVm Selection3 { get; set; }
        public int MaxSelectionNameLength
        {
            get
            {
                // Null slots are skipped and an all-null line gives 0. Each set selection needs a
                // non-null Name.
                int longest = 0;
                if (Selection1 != null)
                {
                    longest = Selection1.Name.Length;
                }
                if (Selection2 != null && Selection2.Name.Length > longest)
                {
                    longest = Selection2.Name.Length;
                }
                if (Selection3 != null && Selection3.Name.Length > longest)
                {
                    longest = Selection3.Name.Length;
                }
                return longest;
            }
        }
    }
}
