/*
 * Base for periodic work on a single-thread Java scheduler. StartTask creates the executor and
 * runs DoWork at a fixed rate after the initial delay, skipping ticks when CanDoWork returns
 * false. StopTask shuts the executor down. The delay and interval are in the TimeUnit given to the
 * constructor.
 */
using Java.Lang;

using Sport.Apps.Core.WorkerTasks;

using IScheduledExecutorService = Java.Util.Concurrent.IScheduledExecutorService;
using TimeUnit = Java.Util.Concurrent.TimeUnit;

using Thread = Java.Lang.Thread;

namespace Sport.AppAndroid.Core.ScheduledTasks
{
    public abstract class ScheduledTaskBase : IScheduledTask
    {
        private readonly TimeUnit _timeUnit;
        private readonly long _initDelay;
        private readonly long _interval;
        private IScheduledExecutorService _timer;

        protected ScheduledTaskBase(TimeUnit timeUnit, long initDelay, long interval)
        {
            _timeUnit = timeUnit;
            _initDelay = initDelay;
            _interval = interval;
        }

        public virtual void Init()
        {
        }

        public void StartTask()
        {
            // Each call creates a fresh executor and overwrites _timer, so only the most recent
            // one is reachable by StopTask.
            _timer = Java.Util.Concurrent.Executors.NewSingleThreadScheduledExecutor();
            // Under ScheduledExecutorService rules, an exception escaping a run suppresses all
            // later runs.
            _timer.ScheduleAtFixedRate(new Runnable(DoWorkWrapper), _initDelay, _interval, _timeUnit);
        }

        protected virtual bool CanDoWork()
        {
            return true;
        }

        public void StopTask()
        {
            if (_timer != null)
            {
                // Shutdown lets a run in progress finish but starts no new ones; StopTask does
                // nothing if the task was never started.
                _timer.Shutdown();
                _timer.Dispose();

                _timer = null;
            }
        }

        private void DoWorkWrapper()
        {
            if (CanDoWork())
            {
                DoWork();
            }
        }

        public abstract void DoWork();
    }
}
