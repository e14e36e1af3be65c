/*
 * Lists the selections changed in one update, with their reason strings. Both lists are created
 * empty on construction, so callers can add to them directly.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


namespace Sport.WebApi.Model
{
    public class LiveElementsUpdated
    {
        public LiveElementsUpdated()
        {
            ListSelection = new List<ISelectionVm>();
            LiveReason = new List<string>();
        }

        public List<ISelectionVm> ListSelection { get; set; }
        public List<string> LiveReason { get; set; }
    }
}
