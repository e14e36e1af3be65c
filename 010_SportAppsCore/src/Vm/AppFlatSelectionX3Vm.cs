/*
 * Flat line of kind SelectionX3 carrying three selections, SelectionX1 to SelectionX3, shown
 * together in one row.
 */
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatSelectionX3Vm : AppFlatLine
    {
        public AppFlatSelectionX3Vm() : base(FlatLineIdSport.SelectionX3)
        {

        }

        public AppSelectionVm SelectionX1 { get; set; }

        public AppSelectionVm SelectionX2 { get; set; }

        public AppSelectionVm SelectionX3 { get; set; }
    }
}
