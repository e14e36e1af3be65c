/*
 * Event data holding a single flag for whether streaming has focus.
 */
using System;

namespace Sport.Apps.Core.ViewModels
{
    public class StreamingFocusEventArgs : EventArgs
    {
        public bool HasFocus { get; set; }
    }
}
