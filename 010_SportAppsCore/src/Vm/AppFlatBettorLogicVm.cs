/*
 * Flat list line of the BettorLogic kind that carries reasons-to-bet text.
 */
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatBettorLogicVm : AppFlatLine
    {
        public AppFlatBettorLogicVm() : base(FlatLineIdSport.BettorLogic) { }

        public string ReasonsToBet { get; set; }
    }
}
