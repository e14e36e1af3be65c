/*
 * Flat list line of the Suspended kind, with no data of its own.
 */
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatSuspendedLine : AppFlatLine
    {
        public AppFlatSuspendedLine() : base(FlatLineIdSport.Suspended) { }
    }
}
