/*
 * Event arguments that carry a single integer Index to handlers.
 */
using System;

namespace Sport.AppAndroid.Core.Adapters
{
    public class IndexArgs : EventArgs
    {
        public int Index { get; set; }
    }
}
