/*
 * Adds IsLegame, PalId and AvvId to AppSelectionVm. AvvId is an int here, not a long.
 */
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Vm
{
    public class ItAppSelectionVm : AppSelectionVm
    {
        public bool IsLegame { get; set; }

        public long PalId { get; set; }

        public int AvvId { get; set; }

    }
}
