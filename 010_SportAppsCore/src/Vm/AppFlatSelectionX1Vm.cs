/*
 * Flat line of kind SelectionX1 carrying a single selection for one row.
 */
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatSelectionX1Vm : AppFlatLine
    {
        public AppFlatSelectionX1Vm() : base(FlatLineIdSport.SelectionX1)
        {

        }

        public AppSelectionVm SelectionX1 { get; set; }

    }
}
