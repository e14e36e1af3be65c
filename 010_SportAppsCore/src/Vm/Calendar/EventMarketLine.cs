/*
 * A flat line for one event market, with up to three selection view models, the event name and a
 * live streaming flag. MaxSelectionNameLength gives the longest name among the selections that are
 * set.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Vm.Live;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;

namespace Sport.Apps.Core.Vm.Calendar
{
    public class EventMarketLine : AppFlatLine
    {
        public EventMarketLine()
            : base(FlatLineIdSport.EventMarket)
        {
        }
        public int Id { get; set; }
        public int NumOfSelections { get; set; }

        public AppSelectionVm Selection1 { get; set; }
        public AppSelectionVm Selection2 { get; set; }
        public AppSelectionVm Selection3 { get; set; }

        public string EventName { get; set; }
        public bool HasLiveStreaming { get; set; }

        public int MaxSelectionNameLength
        {
            get
            {
                // Starts at 0, so with all three slots null the result is 0. NumOfSelections is
                // not consulted; each slot is checked for null instead. For example, names of 3, 7
                // and 5 characters give 7. A set selection must have a non-null Name.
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
