// Part of the Android host stand-in: Java.Lang, Java.Util(.Concurrent), Java.Net and Java.Interop, as the app
// and the push SDK binding call them. There is no Java VM: a Java.Lang.Object is a plain .NET object whose
// Handle stays IntPtr.Zero, unless it wraps a Java object of JNIEnv (GetObject), or null for a null reference.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }
        public IntPtr Handle { get; private set; }
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => typeof(Object);
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { Handle = value; }
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => (T)JNIEnv.Wrap(handle, typeof(T));
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => (T)JNIEnv.Wrap(handle, typeof(T));
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }
        public static implicit operator Object(string value) => value == null ? null : new String(value);
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string _value;
        public String(string value) { _value = value ?? ""; }
        public int Length() => _value.Length;
        public override string ToString() => _value;
        public override bool Equals(object obj) => obj is String s && s._value == _value;
        public override int GetHashCode() => _value.GetHashCode();
    }

    public interface ICharSequence : IJavaObject { }

    public sealed class Integer : Object
    {
        readonly int _value;
        public Integer(int value) { _value = value; }
        public override string ToString() => _value.ToString();
    }

    public sealed class Class : Object
    {
        Class(Type type) { Type = type; }
        public Type Type { get; }
        /// <summary>The class name; Fragment.Instantiate and Class.ForName turn it back into the type.</summary>
        public string Name => Type.AssemblyQualifiedName;
        public static Class FromType(Type type) => new Class(type);
        public static Class ForName(string name) => new Class(Find(name, typeof(object)) ?? throw new ClassNotFoundException(name));

        static readonly Dictionary<string, Type> Found = new Dictionary<string, Type>();

        /// <summary>
        /// The type of a class name: an assembly-qualified or full .NET name, a Java-style name with a lower-case
        /// namespace (sport.appandroid.core.views.X), or the name given in a [Register] attribute.
        /// </summary>
        internal static Type Find(string name, Type baseType)
        {
            var type = System.Type.GetType(name, false);
            if (type != null) return type;
            lock (Found)
            {
                if (Found.TryGetValue(name, out type) && baseType.IsAssignableFrom(type)) return type;
                var types = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a =>
                {
                    try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
                }).Where(t => baseType.IsAssignableFrom(t) && !t.IsAbstract).ToList();
                type = types.FirstOrDefault(t => t.FullName == name)
                    ?? types.FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                    ?? types.FirstOrDefault(t => string.Equals(t.GetCustomAttributes(typeof(RegisterAttribute), false).Cast<RegisterAttribute>().FirstOrDefault()?.Name?.Replace('/', '.'), name, StringComparison.OrdinalIgnoreCase));
                if (type != null) Found[name] = type;
                return type;
            }
        }
    }

    public interface IRunnable : IJavaObject { void Run(); }

    public class Runnable : Object, IRunnable
    {
        readonly Action _action;
        public Runnable(Action action) { _action = action; }
        public virtual void Run() => _action?.Invoke();
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(IntPtr handle, JniHandleOwnership transfer) { }
        public IntPtr Handle => IntPtr.Zero;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => typeof(Throwable);
        public void Dispose() { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException(string message) : base(message) { }
    }

    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException(string message) : base(message) { }
    }

    public class AbstractMethodError : Throwable { }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        public static void Exit(int status) => Environment.Exit(status);
    }

    public class Thread : Object { }

    /// <summary>The app's memory: what the runtime holds and how much of it is free.</summary>
    public class Runtime : Object
    {
        static readonly Runtime Instance = new Runtime();
        public static Runtime GetRuntime() => Instance;
        public long TotalMemory() => System.GC.GetGCMemoryInfo().TotalCommittedBytes;
        public long FreeMemory() => System.Math.Max(0, TotalMemory() - System.GC.GetTotalMemory(false));
    }
}

namespace Java.Util
{
    public class ArrayList : Java.Lang.Object
    {
        public ArrayList() { }
        protected ArrayList(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Java.Util.Concurrent
{
    public enum TimeUnit { Milliseconds, Seconds, Minutes }

    public interface IScheduledFuture : Android.Runtime.IJavaObject { bool Cancel(bool mayInterruptIfRunning); }

    public interface IScheduledExecutorService : Android.Runtime.IJavaObject, IDisposable
    {
        IScheduledFuture Schedule(Java.Lang.IRunnable command, long delay, TimeUnit unit);
        IScheduledFuture ScheduleAtFixedRate(Java.Lang.IRunnable command, long initialDelay, long period, TimeUnit unit);
        void Shutdown();
        IList<Java.Lang.IRunnable> ShutdownNow();
    }

    public static class Executors
    {
        static readonly List<SingleThreadScheduledExecutor> Started = new List<SingleThreadScheduledExecutor>();

        public static IScheduledExecutorService NewSingleThreadScheduledExecutor()
        {
            var executor = new SingleThreadScheduledExecutor();
            lock (Started)
            {
                Started.RemoveAll(e => e.IsShutdown);
                Started.Add(executor);
            }
            return executor;
        }

        /// <summary>The app's process ends: the threads of every executor it started end with it.</summary>
        public static void EndAll()
        {
            lock (Started)
            {
                foreach (var executor in Started) executor.ShutdownNow();
                Started.Clear();
            }
        }
    }

    /// <summary>Runs its tasks one at a time on one background thread, at their due times.</summary>
    sealed class SingleThreadScheduledExecutor : Java.Lang.Object, IScheduledExecutorService
    {
        sealed class Future : Java.Lang.Object, IScheduledFuture
        {
            public DateTime Due; public TimeSpan Period; public Java.Lang.IRunnable Command; public bool Cancelled;
            public bool Cancel(bool mayInterruptIfRunning) { Cancelled = true; return true; }
        }

        readonly List<Future> _tasks = new List<Future>();
        bool _shutdown;

        internal bool IsShutdown { get { lock (_tasks) return _shutdown; } }

        public SingleThreadScheduledExecutor()
        {
            new System.Threading.Thread(Loop) { IsBackground = true, Name = "ScheduledExecutor" }.Start();
        }


        static TimeSpan ToSpan(long value, TimeUnit unit) =>
            unit == TimeUnit.Seconds ? TimeSpan.FromSeconds(value) : unit == TimeUnit.Minutes ? TimeSpan.FromMinutes(value) : TimeSpan.FromMilliseconds(value);

        IScheduledFuture Add(Java.Lang.IRunnable command, long delay, TimeSpan period, TimeUnit unit)
        {
            var f = new Future { Due = DateTime.UtcNow + ToSpan(delay, unit), Period = period, Command = command };
            lock (_tasks) { if (_shutdown) throw new InvalidOperationException("The executor is shut down."); _tasks.Add(f); Monitor.PulseAll(_tasks); }
            return f;
        }

        public IScheduledFuture Schedule(Java.Lang.IRunnable command, long delay, TimeUnit unit) => Add(command, delay, TimeSpan.Zero, unit);
        public IScheduledFuture ScheduleAtFixedRate(Java.Lang.IRunnable command, long initialDelay, long period, TimeUnit unit) => Add(command, initialDelay, ToSpan(period, unit), unit);

        public void Shutdown()
        {
            lock (_tasks) { _shutdown = true; _tasks.RemoveAll(t => t.Period > TimeSpan.Zero); Monitor.PulseAll(_tasks); }
        }

        public IList<Java.Lang.IRunnable> ShutdownNow()
        {
            lock (_tasks)
            {
                _shutdown = true;
                var pending = _tasks.Where(t => !t.Cancelled).Select(t => t.Command).ToList();
                _tasks.Clear();
                Monitor.PulseAll(_tasks);
                return pending;
            }
        }

        void Loop()
        {
            while (true)
            {
                Future next;
                lock (_tasks)
                {
                    _tasks.RemoveAll(t => t.Cancelled);
                    if (_shutdown && _tasks.Count == 0) return;
                    next = null;
                    foreach (var t in _tasks) if (next == null || t.Due < next.Due) next = t;
                    var wait = next == null ? Timeout.InfiniteTimeSpan : next.Due - DateTime.UtcNow;
                    if (next == null || wait > TimeSpan.Zero) { Monitor.Wait(_tasks, wait > TimeSpan.FromHours(1) ? TimeSpan.FromHours(1) : wait); continue; }
                    if (next.Period > TimeSpan.Zero) next.Due += next.Period; else _tasks.Remove(next);
                }
                try { next.Command.Run(); }
                catch (System.Exception e) { Console.Error.WriteLine("ScheduledExecutor: " + e); next.Cancelled = true; }
            }
        }
    }
}

namespace Java.Net
{
    public class URL : Java.Lang.Object
    {
        readonly Uri _uri;
        public URL(string spec) { _uri = new Uri(spec); }
        public string Host => _uri.Host;
        public string Path => _uri.AbsolutePath;
        public string Query => _uri.Query.TrimStart('?');
        public override string ToString() => _uri.ToString();
    }
}

namespace Java.Interop
{
    public static class JavaObjectExtensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject => instance as TResult;
    }

    public static class TypeManager
    {
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups) { }
        public static string LookupTypeMapping(string[] mappings, string javaType) => null;
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { TypeParameters = typeParameters; }
        public string[] TypeParameters { get; }
    }

    /// <summary>Names a method under which Java (here: a web page's script) calls it.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
