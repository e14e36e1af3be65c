/*
 * Scheduled task that reports betting-allowed updates to subscribers through its
 * AllowBettingResponse event.
 */
using Sport.Apps.Core.WorkerTasks;
using System;

namespace Sport.Apps.Core.ScheduledTasks
{
	public interface ICheckBettingAllowedScheduledTask : IScheduledTask
	{
		event EventHandler<AllowBettingUpdatedEventArgs> AllowBettingResponse;
	}
}
