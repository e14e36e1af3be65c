/*
 * A BettorLogic line wrapping the reason strings passed in at construction. The sequence reference
 * is stored as given, without copying.
 */
using System.Collections.Generic;
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm.Flat
{
    public class AppFlatReasonToBet : AppFlatLine
    {
        public IEnumerable<string> ReasonsToBet { get; set; }

        public AppFlatReasonToBet(IEnumerable<string> reasonsToBet)
            : base(FlatLineIdSport.BettorLogic)
        {
            ReasonsToBet = reasonsToBet;
        }

        
    }
}
