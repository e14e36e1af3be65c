/*
 * Flat line of kind SelectionX2 carrying two selections, SelectionX1 and SelectionX2, shown in one
 * row.
 */
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatSelectionX2Vm : AppFlatLine
    {
        public AppFlatSelectionX2Vm() : base(FlatLineIdSport.SelectionX2)
        {

        }

        public AppSelectionVm SelectionX1 { get; set; }

        public AppSelectionVm SelectionX2 { get; set; }
    }
}
