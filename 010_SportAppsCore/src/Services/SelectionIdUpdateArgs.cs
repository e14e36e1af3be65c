using System;

namespace Sport.Apps.Core.Services
{
    /// <summary>
    /// The id of the selection that was added to or removed from the slip.
    /// </summary>
    public class SelectionIdUpdateArgs : EventArgs
    {
        public int UpdatedSelectionId { get; set; }
    }
}
