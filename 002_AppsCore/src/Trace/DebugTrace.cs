using Cirrious.CrossCore.Platform;
using System;
using System.Diagnostics;

namespace Apps.Core.Trace
{
    /// <summary>
    /// Trace sink that drops every message, whatever the level or tag.
    /// </summary>
    public class DebugTrace : IMvxTrace
    {
        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
			// don't do anything in debug output mode
        }
        public void Trace(MvxTraceLevel level, string tag, string message)
        {
			// don't do anything in debug output mode
        }

        /// <summary>
        /// The try block is empty, so the catch never runs and nothing is formatted or written.
        /// </summary>
        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            try
            {
            }
            catch (FormatException)
            {
                // ok - does nothing!
                Trace(MvxTraceLevel.Error, tag, "Exception during trace of {0} {1}", level, message);
            }
        }
    }
}
