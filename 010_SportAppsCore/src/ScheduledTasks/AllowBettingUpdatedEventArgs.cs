using System;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.ScheduledTasks
{
	/// <summary>
	/// The betting permission read by the periodic check.
	/// </summary>
	public class AllowBettingUpdatedEventArgs : EventArgs
	{
		public BettingPermission BettingPermission { get; set; }
	}
}
