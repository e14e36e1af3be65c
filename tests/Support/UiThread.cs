using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.OS;

namespace Tests.Support
{
    /// <summary>
    /// The Android stand-in's UI loop belongs to the first thread that pumps it, so every Android
    /// test step runs on one dedicated thread: the step, then the loop until nothing is due.
    /// </summary>
    public static class UiThread
    {
        private static readonly BlockingCollection<Action> Steps = new BlockingCollection<Action>();

        static UiThread()
        {
            new Thread(() => { foreach (var step in Steps.GetConsumingEnumerable()) step(); }) { IsBackground = true }.Start();
        }

        public static void Run(Action step)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Steps.Add(() =>
                {
                    try
                    {
                        step();
                        Looper.MainLooper.RunUntilIdle();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
