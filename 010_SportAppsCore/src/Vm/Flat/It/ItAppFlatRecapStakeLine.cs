/*
 * Extends the recap stake line with an AAMS selection number, a label and ticket info.
 */
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Vm.Flat.It
{
    public class ItAppFlatRecapStakeLine : AppFlatRecapStakeLine
    {
        public string SelectionAamsNumber { get; set; }
        public string PalAvvLabel { get; set; }
        public AamsTicketInfo TicketInfo { get; set; }
        public bool HasMessages
        {
            get {
                // False when TicketInfo is null. Otherwise true if every stake is confirmed or
                // some stake is still pending.
                return this.TicketInfo != null &&
                    (this.TicketInfo.AreAllStakesConfirmed ||
                    this.TicketInfo.HasPendingStakes);
            }
        }
    }
}
