/*
 * Builds repeating timers on top of a Java scheduled executor. The factory only wraps the
 * constructor. Reset starts a fresh single-thread executor that runs the action every delay
 * milliseconds, with a first run after that same delay. Stop shuts the executor down and drops it.
 * Nothing runs until Reset is called, and each later Reset restarts the schedule from zero.
 */
using Global.Core.Domains;
using Java.Util.Concurrent;
using System;

namespace Global.AppAndroid.Core.Infrastructure.Services
{
    public class DroidTimerFactory : ITimerFactory
    {
        public ITimer CreateTimer(int delayInMilliSeconds, Action action)
        {
            return new DroidTimer(delayInMilliSeconds, action);
        }
    }

    public class DroidTimer : ITimer
    {
        private readonly int _delayInMilliSeconds;
        private readonly Action _action;
        /// <summary>
        /// Null before the first Reset and again after Stop; Stop uses the null to do nothing.
        /// </summary>
        private IScheduledExecutorService _timer;

        public DroidTimer(int delayInMilliSeconds, Action action)
        {
            // These guards mean the executor never gets a zero or negative period, which
            // ScheduleAtFixedRate rejects.
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            if (delayInMilliSeconds <= 0)
                throw new ArgumentOutOfRangeException(nameof(delayInMilliSeconds), "delay must be strictly positive integer");

            _delayInMilliSeconds = delayInMilliSeconds;
            _action = action;
        }

        public void Reset()
        {
            // Any running executor is stopped first, so two schedules never run at the same time.
            Stop();

            _timer = Executors.NewSingleThreadScheduledExecutor();
            
            // Example: a delay of 1000 gives runs at about 1 s, 2 s, 3 s and so on, all on the one
            // executor thread.
            _timer.ScheduleAtFixedRate(new Java.Lang.Runnable(_action), _delayInMilliSeconds, _delayInMilliSeconds, TimeUnit.Milliseconds);
        }

        public void Stop()
        {
            if (_timer == null)
                return;

            // Shutdown lets a run already in progress finish but cancels the later periodic runs.
            _timer.Shutdown();
            _timer.Dispose();
            _timer = null;
        }
    }
}
