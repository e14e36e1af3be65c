/*
 * A title line holding an event name that is fixed at construction and read-only from outside.
 */
using Sport.Apps.Core.Enumerations;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Vm.Flat
{
    public class AppFlatEventTitle : AppFlatLine
    {
        public string EventName { get; private set; }

        public AppFlatEventTitle(string eventName)
            : base(FlatLineIdSport.EventTitle)
        {
            EventName = eventName;
        }
    }
}
