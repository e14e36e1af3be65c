/*
 * Event arguments holding one boolean IsRunning flag.
 */
using System;

namespace Sport.Apps.Core.ViewModels
{
    public class VideoCurrentlyRunningEventArgs :EventArgs
    {
        public bool IsRunning { get; set; }
    }
}
