/*
 * Declares a scheduled task's initialization, start and stop operations.
 */
namespace Sport.Apps.Core.WorkerTasks
{
	public interface IScheduledTask
	{
		void Init();
		void StartTask();
		void StopTask();
	}
}
