// Part of the Android host stand-in: Android.OS - the UI thread's message loop (Looper, Handler), Bundle,
// Build (the phone the device plays), StatFs (the disk holding a path) and Process.
//
// The UI loop, as the device drives it:
//   Looper.MainLooper                 the one UI loop. The thread that pumps it becomes the UI thread and gets
//                                     a SynchronizationContext that posts to it, so awaits resume on it.
//   Looper.MainLooper.RunUntilIdle()  runs queued work and due delayed work on the calling thread until
//                                     nothing is due; returns how many items ran.
//   Looper.MainLooper.Run(TimeSpan)   keeps pumping for that long, running work as it is posted or falls due
//                                     (work posted from other threads, e.g. after a web call, wakes it up).
//   Looper.MainLooper.IsIdle          true when no work is due now; NextDue tells when delayed work falls due.
//   Looper.MainLooper.IsCurrentThread true on the UI thread.
// Handler.Post/PostDelayed, View.Post, Activity.RunOnUiThread and fragment transactions all queue work on it.
// Delays are measured in real time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        sealed class Item { public DateTime Due; public long Seq; public Action Action; }

        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            readonly Looper _looper;
            public LooperSynchronizationContext(Looper looper) { _looper = looper; }
            public override void Post(SendOrPostCallback d, object state) => _looper.Enqueue(() => d(state), TimeSpan.Zero);
            public override void Send(SendOrPostCallback d, object state)
            {
                if (_looper.IsCurrentThread) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    _looper.Enqueue(() => { try { d(state); } finally { done.Set(); } }, TimeSpan.Zero);
                    done.Wait();
                }
            }
            public override SynchronizationContext CreateCopy() => this;
        }

        readonly List<Item> _queue = new List<Item>();
        long _seq;
        System.Threading.Thread _thread;

        public static Looper MainLooper { get; } = new Looper();
        /// <summary>The calling thread's loop: the main one on the UI thread, null elsewhere.</summary>
        public static Looper MyLooper() => MainLooper.IsCurrentThread ? MainLooper : null;
        public System.Threading.Thread Thread => _thread;
        public bool IsCurrentThread => _thread == System.Threading.Thread.CurrentThread;

        public bool IsIdle { get { lock (_queue) return !_queue.Any(i => i.Due <= DateTime.UtcNow); } }

        /// <summary>When the earliest queued work falls due (now or later); null when nothing is queued.</summary>
        public DateTime? NextDue { get { lock (_queue) return _queue.Count == 0 ? (DateTime?)null : _queue.Min(i => i.Due); } }

        /// <summary>The app's process ends: the work it posted and has not run yet goes with it.</summary>
        public void DropPending()
        {
            lock (_queue) _queue.Clear();
        }

        internal void Enqueue(Action action, TimeSpan delay)
        {
            lock (_queue)
            {
                _queue.Add(new Item { Due = DateTime.UtcNow + (delay < TimeSpan.Zero ? TimeSpan.Zero : delay), Seq = _seq++, Action = action });
                Monitor.PulseAll(_queue);
            }
        }

        void Attach()
        {
            if (_thread == null) _thread = System.Threading.Thread.CurrentThread;
            if (!IsCurrentThread) throw new InvalidOperationException("The UI loop is pumped by another thread.");
            if (!(SynchronizationContext.Current is LooperSynchronizationContext))
                SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
        }

        bool RunOne()
        {
            Item next;
            lock (_queue)
            {
                var now = DateTime.UtcNow;
                next = _queue.Where(i => i.Due <= now).OrderBy(i => i.Due).ThenBy(i => i.Seq).FirstOrDefault();
                if (next == null) return false;
                _queue.Remove(next);
            }
            try { next.Action(); }
            catch (Exception e) { Android.Runtime.AndroidEnvironment.Raise(e); }
            return true;
        }

        public int RunUntilIdle()
        {
            Attach();
            var count = 0;
            while (RunOne()) count++;
            return count;
        }

        public int Run(TimeSpan duration)
        {
            Attach();
            var end = DateTime.UtcNow + duration;
            var count = 0;
            while (true)
            {
                while (RunOne()) count++;
                lock (_queue)
                {
                    var now = DateTime.UtcNow;
                    if (now >= end) return count;
                    var wake = _queue.Count == 0 ? end : _queue.Min(i => i.Due);
                    if (wake > end) wake = end;
                    if (wake > now) Monitor.Wait(_queue, wake - now);
                }
            }
        }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper _looper;
        public Handler() : this(Looper.MainLooper) { }
        public Handler(Looper looper) { _looper = looper ?? Looper.MainLooper; }
        public Looper Looper => _looper;
        public bool Post(Action action) { _looper.Enqueue(action, TimeSpan.Zero); return true; }
        public bool Post(Java.Lang.IRunnable r) { _looper.Enqueue(r.Run, TimeSpan.Zero); return true; }
        public bool PostDelayed(Action action, long delayMillis) { _looper.Enqueue(action, TimeSpan.FromMilliseconds(delayMillis)); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) { _looper.Enqueue(r.Run, TimeSpan.FromMilliseconds(delayMillis)); return true; }
    }

    /// <summary>A typed key/value bag, as passed to activities and fragments.</summary>
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> _map = new Dictionary<string, object>();
        public static readonly Bundle Empty = new Bundle();
        public Bundle() { }
        public Bundle(Bundle b) { if (b != null) PutAll(b); }
        public bool IsEmpty => _map.Count == 0;
        public bool ContainsKey(string key) => _map.ContainsKey(key);
        public ICollection<string> KeySet() => _map.Keys.ToList();
        public void PutAll(Bundle b) { foreach (var p in b._map) _map[p.Key] = p.Value; }
        internal object GetRaw(string key) => _map.TryGetValue(key, out var v) ? v : null;
        internal void PutRaw(string key, object value) => _map[key] = value;
        T Read<T>(string key, T def) => _map.TryGetValue(key, out var v) && v is T t ? t : def;
        public void PutString(string key, string value) => _map[key] = value;
        public string GetString(string key) => Read<string>(key, null);
        public string GetString(string key, string defaultValue) => Read(key, defaultValue);
        public void PutInt(string key, int value) => _map[key] = value;
        public int GetInt(string key, int defaultValue = 0) => Read(key, defaultValue);
        public void PutBoolean(string key, bool value) => _map[key] = value;
        public bool GetBoolean(string key, bool defaultValue = false) => Read(key, defaultValue);
        public void PutStringArray(string key, string[] value) => _map[key] = value;
        public string[] GetStringArray(string key) => Read<string[]>(key, null);
        public void PutBundle(string key, Bundle value) => _map[key] = value;
        public Bundle GetBundle(string key) => Read<Bundle>(key, null);
        public override string ToString() => "Bundle[" + string.Join(", ", _map.Select(p => p.Key + "=" + p.Value)) + "]";
    }

    public enum BuildVersionCodes { Kitkat = 19, Lollipop = 21, M = 23 }

    public static class Build
    {
        public const string Manufacturer = "Device", Model = "Stand-in phone", Display = "MRA58K";

        public static class VERSION
        {
            public const string Release = "6.0";
            public static BuildVersionCodes SdkInt => BuildVersionCodes.M;
        }
    }

    /// <summary>The size and free space of the disk that holds a path.</summary>
    public class StatFs : Java.Lang.Object
    {
        readonly System.IO.DriveInfo _drive;
        public StatFs(string path) { _drive = new System.IO.DriveInfo(System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(path))); }
        public long TotalBytes => _drive.TotalSize;
        public long AvailableBytes => _drive.AvailableFreeSpace;
    }

    public static class Process
    {
        public static int MyPid() => Environment.ProcessId;
        public static void KillProcess(int pid) { if (pid == Environment.ProcessId) Environment.Exit(0); }
    }

    public interface IBinder : Android.Runtime.IJavaObject { }

    public class Binder : Java.Lang.Object, IBinder { }
}
