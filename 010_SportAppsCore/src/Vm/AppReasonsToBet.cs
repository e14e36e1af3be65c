/*
 * Pairs a sequence of reasons-to-bet strings with a visibility flag, both stored as the
 * constructor receives them.
 */
using System.Collections.Generic;

namespace Sport.Apps.Core.Vm
{
    public class AppReasonsToBet
    {
        public IEnumerable<string> ReasonsToBet { get; set; }

        public bool IsVisible { get; set; }

        public AppReasonsToBet(IEnumerable<string> reasonsToBet, bool isVisible)
        {
            ReasonsToBet = reasonsToBet;
            IsVisible = isVisible;
        }
    }
}
