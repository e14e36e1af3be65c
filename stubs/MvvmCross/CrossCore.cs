// Stand-in for MvvmCross 3's Cirrious.CrossCore: the IoC container behind the static Mvx, singletons,
// tracing, exceptions and the main-thread dispatcher. Written from how the app calls it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore
{
    public static class Mvx
    {
        private static IMvxIoCProvider Ioc
        {
            get
            {
                var ioc = MvxSingleton<IMvxIoCProvider>.Instance;
                if (ioc == null) throw new MvxException("The IoC container is not initialized");
                return ioc;
            }
        }

        public static bool CanResolve<T>() where T : class { return Ioc.CanResolve(typeof(T)); }
        public static bool CanResolve(Type type) { return Ioc.CanResolve(type); }
        public static T Resolve<T>() where T : class { return (T)Ioc.Resolve(typeof(T)); }
        public static object Resolve(Type type) { return Ioc.Resolve(type); }

        public static bool TryResolve<T>(out T resolved) where T : class
        {
            object value;
            var ok = Ioc.TryResolve(typeof(T), out value);
            resolved = (T)value;
            return ok;
        }

        public static void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            Ioc.RegisterType(typeof(TInterface), typeof(TType));
        }

        public static void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            Ioc.RegisterType(typeof(TInterface), () => constructor());
        }

        public static void RegisterType(Type interfaceType, Type type) { Ioc.RegisterType(interfaceType, type); }

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
        {
            Ioc.RegisterSingleton(typeof(TInterface), instance);
        }

        public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            Ioc.RegisterSingleton(typeof(TInterface), () => constructor());
        }

        public static void RegisterSingleton(Type interfaceType, object instance) { Ioc.RegisterSingleton(interfaceType, instance); }

        public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            Ioc.RegisterSingleton(typeof(TInterface), () => Ioc.IoCConstruct(typeof(TType)));
        }

        public static void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            Ioc.RegisterSingleton(typeof(TInterface), () => constructor());
        }

        public static void ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            Ioc.RegisterSingleton(typeof(TInterface), Ioc.IoCConstruct(typeof(TType)));
        }

        public static T IocConstruct<T>() where T : class { return (T)Ioc.IoCConstruct(typeof(T)); }
        public static object IocConstruct(Type type) { return Ioc.IoCConstruct(type); }

        public static void CallbackWhenRegistered<T>(Action action) { Ioc.CallbackWhenRegistered(typeof(T), action); }

        public static void Trace(string message, params object[] args) { MvxTrace.Trace(message, args); }
        public static void Warning(string message, params object[] args) { MvxTrace.Warning(message, args); }
        public static void Error(string message, params object[] args) { MvxTrace.Error(message, args); }
        public static void Exception(string message, params object[] args) { MvxTrace.Error(message, args); }
        public static void TaggedTrace(string tag, string message, params object[] args) { MvxTrace.TaggedTrace(MvxTraceLevel.Diagnostic, tag, message, args); }
    }

    public abstract class MvxSingleton : IDisposable
    {
        private static readonly List<MvxSingleton> Singletons = new List<MvxSingleton>();

        protected MvxSingleton()
        {
            lock (Singletons) Singletons.Add(this);
        }

        public static void ClearAllSingletons()
        {
            List<MvxSingleton> all;
            lock (Singletons)
            {
                all = Singletons.ToList();
                Singletons.Clear();
            }
            foreach (var singleton in all) singleton.Dispose();
        }

        public void Dispose() { Dispose(true); }

        protected virtual void Dispose(bool isDisposing) { }
    }

    public abstract class MvxSingleton<TInterface> : MvxSingleton where TInterface : class
    {
        public static TInterface Instance { get; private set; }

        /// <summary>
        /// A second instance simply replaces Instance here, while the MvvmCross MvxSingleton
        /// constructor throws an MvxException when an instance already exists, so a second
        /// container or dispatcher does not fail in this stub.
        /// </summary>
        protected MvxSingleton()
        {
            Instance = this as TInterface;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && ReferenceEquals(Instance, this)) Instance = null;
        }
    }
}

namespace Cirrious.CrossCore.IoC
{
    public interface IMvxIoCProvider
    {
        bool CanResolve(Type type);
        object Resolve(Type type);
        bool TryResolve(Type type, out object resolved);
        void RegisterType(Type interfaceType, Type type);
        void RegisterType(Type interfaceType, Func<object> constructor);
        void RegisterSingleton(Type interfaceType, object instance);
        void RegisterSingleton(Type interfaceType, Func<object> constructor);
        object IoCConstruct(Type type);
        void CallbackWhenRegistered(Type type, Action action);
    }

    public class MvxIoCResolveException : MvxException
    {
        public MvxIoCResolveException(string message, params object[] args) : base(message, args) { }
    }

    /// <summary>
    /// The container: singletons (given or built on first use) and types built on each resolve, with
    /// constructor injection of what the container can resolve.
    /// </summary>
    public class MvxSimpleIoCContainer : MvxSingleton<IMvxIoCProvider>, IMvxIoCProvider
    {
        private readonly ConcurrentDictionary<Type, Func<object>> _resolvers = new ConcurrentDictionary<Type, Func<object>>();
        private readonly Dictionary<Type, List<Action>> _waiters = new Dictionary<Type, List<Action>>();
        private readonly object _lock = new object();

        public static IMvxIoCProvider Initialize()
        {
            return Instance ?? new MvxSimpleIoCContainer();
        }

        public bool CanResolve(Type type) { return _resolvers.ContainsKey(type); }

        public object Resolve(Type type)
        {
            object resolved;
            if (!TryResolve(type, out resolved)) throw new MvxIoCResolveException("Failed to resolve type {0}", type.FullName);
            return resolved;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            Func<object> resolver;
            resolved = _resolvers.TryGetValue(type, out resolver) ? resolver() : null;
            return resolver != null;
        }

        public void RegisterType(Type interfaceType, Type type) { Register(interfaceType, () => IoCConstruct(type)); }

        public void RegisterType(Type interfaceType, Func<object> constructor) { Register(interfaceType, constructor); }

        public void RegisterSingleton(Type interfaceType, object instance) { Register(interfaceType, () => instance); }

        public void RegisterSingleton(Type interfaceType, Func<object> constructor)
        {
            var lazy = new Lazy<object>(constructor, System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
            Register(interfaceType, () => lazy.Value);
        }

        private void Register(Type interfaceType, Func<object> resolver)
        {
            _resolvers[interfaceType] = resolver;
            List<Action> waiters;
            lock (_lock)
            {
                if (_waiters.TryGetValue(interfaceType, out waiters)) _waiters.Remove(interfaceType);
            }
            waiters?.ForEach(a => a());
        }

        public void CallbackWhenRegistered(Type type, Action action)
        {
            lock (_lock)
            {
                if (!CanResolve(type))
                {
                    List<Action> list;
                    if (!_waiters.TryGetValue(type, out list)) _waiters[type] = list = new List<Action>();
                    list.Add(action);
                    return;
                }
            }
            action();
        }

        public object IoCConstruct(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                var values = new object[parameters.Length];
                var ok = true;
                for (var i = 0; i < parameters.Length && ok; i++)
                {
                    object value;
                    if (TryResolve(parameters[i].ParameterType, out value)) values[i] = value;
                    else if (parameters[i].HasDefaultValue) values[i] = parameters[i].DefaultValue;
                    else ok = false;
                }
                if (ok) return constructor.Invoke(values);
            }
            throw new MvxIoCResolveException("Failed to construct {0}: no constructor whose parameters can all be resolved", type.FullName);
        }
    }
}

namespace Cirrious.CrossCore.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException() { }
        public MvxException(string message) : base(message) { }
        public MvxException(string message, params object[] args) : base(args.Length == 0 ? message : string.Format(message, args)) { }
        public MvxException(Exception innerException, string message, params object[] args)
            : base(args.Length == 0 ? message : string.Format(message, args), innerException) { }
    }

    public static class MvxExceptionExtensionMethods
    {
        public static Exception MvxWrap(this Exception exception, string message, params object[] args)
        {
            return new MvxException(exception, message, args);
        }

        public static Exception MvxWrap(this Exception exception)
        {
            return exception is MvxException ? exception : new MvxException(exception, exception.Message);
        }
    }
}

namespace Cirrious.CrossCore.Platform
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }

    public interface IMvxTrace
    {
        void Trace(MvxTraceLevel level, string tag, Func<string> message);
        void Trace(MvxTraceLevel level, string tag, string message);
        void Trace(MvxTraceLevel level, string tag, string message, params object[] args);
    }

    /// <summary>
    /// Sends traces to the registered IMvxTrace, or to the console when none is registered.
    /// </summary>
    public static class MvxTrace
    {
        public const string DefaultTag = "mvx";

        public static void Trace(string message, params object[] args) { TaggedTrace(MvxTraceLevel.Diagnostic, DefaultTag, message, args); }
        public static void Warning(string message, params object[] args) { TaggedTrace(MvxTraceLevel.Warning, DefaultTag, message, args); }
        public static void Error(string message, params object[] args) { TaggedTrace(MvxTraceLevel.Error, DefaultTag, message, args); }

        public static void TaggedTrace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            IMvxTrace trace = null;
            var ioc = MvxSingleton<IoC.IMvxIoCProvider>.Instance;
            object resolved;
            if (ioc != null && ioc.TryResolve(typeof(IMvxTrace), out resolved)) trace = (IMvxTrace)resolved;
            if (trace != null)
            {
                trace.Trace(level, tag, message, args);
                return;
            }
            string text;
            try { text = args == null || args.Length == 0 ? message : string.Format(message, args); }
            catch (FormatException) { text = message; }
            Console.Error.WriteLine("{0} {1}: {2}", tag, level, text);
        }
    }

    public static class MvxExceptionExtensions
    {
        public static string ToLongString(this Exception exception)
        {
            return exception == null ? "null exception" : exception.ToString();
        }
    }

    public interface IMvxTextSerializer
    {
        T DeserializeObject<T>(string inputText);
        object DeserializeObject(Type type, string inputText);
        string SerializeObject(object toSerialise);
    }

    public interface IMvxJsonConverter : IMvxTextSerializer
    {
    }
}

namespace Cirrious.CrossCore.Core
{
    /// <summary>Something that shows a data context (a binding context).</summary>
    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }

    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action);
    }

    public abstract class MvxMainThreadDispatcher : MvxSingleton<IMvxMainThreadDispatcher>
    {
        protected static void ExceptionMaskedAction(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                MvxTrace.Warning("Exception masked {0}", exception);
            }
        }
    }

    /// <summary>
    /// Runs work through the registered main-thread dispatcher, or inline when none is set up.
    /// </summary>
    public abstract class MvxMainThreadDispatchingObject
    {
        protected IMvxMainThreadDispatcher Dispatcher
        {
            get { return MvxSingleton<IMvxMainThreadDispatcher>.Instance; }
        }

        protected void InvokeOnMainThread(Action action)
        {
            var dispatcher = Dispatcher;
            if (dispatcher != null) dispatcher.RequestMainThreadAction(action);
            else action();
        }
    }

    public static class MvxDisposableExtensions
    {
        /// <summary>
        /// Disposes the object when it is disposable; anything else, null included, is left.
        /// </summary>
        public static void DisposeIfDisposable(this object thing)
        {
            var disposable = thing as IDisposable;
            if (disposable != null) disposable.Dispose();
        }
    }

    public class MvxValueEventArgs<T> : EventArgs
    {
        public MvxValueEventArgs(T value) { Value = value; }

        public T Value { get; private set; }
    }
}
