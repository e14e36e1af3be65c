/*
 * Adds an AamsTicketInfo to the recap bet-placement view model. One constructor takes no
 * arguments, and the other passes the error code to the base.
 */
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Vm
{
    public class ItAppRecapBetPlacementVm : AppRecapBetPlacementVm
    {
        public ItAppRecapBetPlacementVm()
        {

        }
        public ItAppRecapBetPlacementVm(BetErrorCodeApi errorCodeApi)
            : base(errorCodeApi)
        {

        }
        public AamsTicketInfo TicketInfo { get; set; }
    }
}
