// Part of the Android host stand-in: Android.App - the application, activities and the activity host, services,
// pending intents and alarms, and the manifest attributes as the code writes them.
//
// The activity host, as the device uses it:
//   ActivityHost.Current              the host; the device may set its own subclass (all members are virtual).
//   ActivityHost.FindApplication() /  the class marked [Application] and the activity marked
//   ActivityHost.FindLauncher()       [Activity(MainLauncher = true)] in the loaded assemblies.
//   host.StartApplication(type)       a new process of the app: creates the Application (its (IntPtr,
//                                     JniHandleOwnership) or empty constructor) and runs OnCreate.
//   host.StartActivity(context, intent)  what Context.StartActivity calls: on the UI loop, creates the intent's
//                                     activity (Activator), pauses and stops the one on top, runs
//                                     OnCreate/OnStart/OnPostCreate/OnResume. An intent without an activity class
//                                     goes to the app's activity whose intent filter takes it (Resolve); the others
//                                     (ACTION_VIEW of a web page, ACTION_DIAL...) are kept in ExternalIntents.
//   host.Finish(activity)             what Activity.Finish calls: pauses, stops and destroys it, and resumes the
//                                     one below.
//   host.Back()                       the back key: to the top activity's focused view, else its OnBackPressed (or
//                                     cancels its top dialog).
//   host.RemoveTask()                 the app swiped away from the recent apps: activities destroyed, services told.
//   host.Activities / host.Top        the activity stack, bottom first.
//   Dialog.Showing                    the dialogs that are shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static Application _current;

        public Application() { Set(this); }
        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Set(this); }

        /// <summary>The app's own Application class replaces a plain one made before it.</summary>
        static void Set(Application app) { if (_current == null || _current.GetType() == typeof(Application)) _current = app; }

        /// <summary>The running application; a plain one when the app declares none.</summary>
        public static Context Context => _current ?? (_current = new Application());

        public virtual void OnCreate() { }
        public override Context ApplicationContext => this;
    }

    public class Activity : ContextThemeWrapper
    {
        internal enum LifeState { Initial, Created, Started, Resumed, Paused, Stopped, Destroyed }
        internal LifeState State;
        Window _window;
        FragmentManager _fragmentManager;

        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Intent Intent { get; set; }
        public Window Window => _window ?? (_window = new Window(this));
        public IWindowManager WindowManager => WindowManagerImpl.Instance;
        public FragmentManager FragmentManager => _fragmentManager ?? (_fragmentManager = new FragmentManager(this));
        public Application Application => (Application)Application.Context;
        public bool IsFinishing { get; private set; }
        public virtual bool IsDestroyed => State == LifeState.Destroyed;
        public View CurrentFocus => Window.CurrentFocus;
        public override LayoutInflater LayoutInflater => Window.LayoutInflater;

        public virtual void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);
        public virtual void SetContentView(View view) => Window.SetContentView(view);
        public View FindViewById(int id) => Window.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)Window.FindViewById(id);

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread) action();
            else new Handler(Looper.MainLooper).Post(action);
        }
        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

        public virtual void Finish() { if (IsFinishing) return; IsFinishing = true; ActivityHost.Current.Finish(this); }
        public bool MoveTaskToBack(bool nonRoot) => ActivityHost.Current.MoveTaskToBack(this);
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }
        public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);

        public virtual void OnBackPressed()
        {
            if (!FragmentManager.PopBackStackImmediate()) Finish();
        }

        public virtual void OnUserInteraction() { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        public virtual ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
        public virtual bool DispatchTouchEvent(MotionEvent ev) { OnUserInteraction(); return false; }

        /// <summary>A key goes to the focused view first; the back key's release that no view takes is OnBackPressed.</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            OnUserInteraction();
            if (Window.CurrentFocus?.DispatchKeyEvent(e) == true) return true;
            if (e.KeyCode != Keycode.Back || e.Action != KeyEventActions.Up) return false;
            OnBackPressed();
            return true;
        }

        /// <summary>As Android's: the fragments are told the activity is created here, so fragments added later in a
        /// subclass's OnCreate are created (and have their view model) once their transaction runs.</summary>
        protected virtual void OnCreate(Bundle savedInstanceState) { FragmentManager.Dispatch(FragmentManager.Created); }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnNewIntent(Intent intent) { }

        internal void PerformCreate(Bundle state) { OnCreate(state); State = LifeState.Created; FragmentManager.Dispatch(FragmentManager.Created); }
        internal void PerformStart(bool restart)
        {
            if (restart) OnRestart();
            FragmentManager.Dispatch(FragmentManager.ViewCreated);
            OnStart(); State = LifeState.Started; FragmentManager.Dispatch(FragmentManager.Started);
        }
        internal void PerformPostCreate(Bundle state) => OnPostCreate(state);
        internal void PerformResume() { OnResume(); State = LifeState.Resumed; FragmentManager.Dispatch(FragmentManager.Resumed); }
        internal void PerformPause() { FragmentManager.Dispatch(FragmentManager.Started); OnPause(); State = LifeState.Paused; }
        internal void PerformStop() { FragmentManager.Dispatch(FragmentManager.ViewCreated); OnStop(); State = LifeState.Stopped; }
        internal void PerformDestroy()
        {
            FragmentManager.Dispatch(FragmentManager.Initial);
            foreach (var d in Dialog.Showing.Where(d => d.Context == this).ToList()) d.Dismiss();
            OnDestroy(); State = LifeState.Destroyed;
        }
        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
    }

    /// <summary>Runs activities: creates them, drives their lifecycle on the UI loop and keeps the stack.</summary>
    public class ActivityHost
    {
        readonly List<Activity> _stack = new List<Activity>();
        readonly List<Intent> _external = new List<Intent>();

        public static ActivityHost Current { get; set; } = new ActivityHost();

        public IReadOnlyList<Activity> Activities { get { lock (_stack) return _stack.ToList(); } }
        public Activity Top { get { lock (_stack) return _stack.LastOrDefault(); } }
        /// <summary>Intents that no activity of the app handles (browser, dialler, mail, share...), oldest first.</summary>
        public IReadOnlyList<Intent> ExternalIntents { get { lock (_external) return _external.ToList(); } }
        /// <summary>The outside activity of that intent (camera, gallery...) has given its result back and closed.</summary>
        public virtual void Returned(Intent intent) { lock (_external) _external.Remove(intent); }
        /// <summary>True after MoveTaskToBack, until an activity is started.</summary>
        public bool InBackground { get; private set; }

        static IEnumerable<Type> LoadedTypes() => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a =>
        {
            try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
        });

        public static Type FindApplication() => LoadedTypes().FirstOrDefault(t => !t.IsAbstract && typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
        public static Type FindLauncher() => LoadedTypes().FirstOrDefault(t => !t.IsAbstract && typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        public virtual Application StartApplication(Type type)
        {
            ContentResolver.NewProcess();
            var ctor = type.GetConstructor(new[] { typeof(IntPtr), typeof(JniHandleOwnership) });
            var app = ctor != null ? (Application)ctor.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }) : (Application)Activator.CreateInstance(type);
            app.OnCreate();
            return app;
        }

        protected virtual Activity Create(Type type) => (Activity)Activator.CreateInstance(type);

        /// <summary>
        /// The app's activity whose [IntentFilter] takes an intent that names none: the filter lists the intent's
        /// action and each of its categories, DEFAULT included (startActivity adds it), and, for a link, its scheme
        /// and host.
        /// </summary>
        public static Type Resolve(Intent intent) => LoadedTypes().FirstOrDefault(t => !t.IsAbstract && typeof(Activity).IsAssignableFrom(t)
            && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)
                && intent.Categories.Append(Intent.CategoryDefault).All(c => f.Categories?.Contains(c) == true)
                && (intent.Data == null ? f.DataScheme == null : f.DataScheme == intent.Data.Scheme && (f.DataHost == null || f.DataHost == intent.Data.Host))));

        public virtual void StartActivity(Context from, Intent intent)
        {
            var target = intent.Component?.Type ?? (intent.Action == null ? null : Resolve(intent));
            if (target == null || !typeof(Activity).IsAssignableFrom(target))
            {
                lock (_external) _external.Add(intent);
                return;
            }
            new Handler(Looper.MainLooper).Post(() => Launch(intent, target));
        }

        void Launch(Intent intent, Type type)
        {
            InBackground = false;
            var top = Top;
            var flags = intent.Flags;
            var existing = Activities.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
            if (existing != null && ((flags & ActivityFlags.ClearTop) != 0 || type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode == LaunchMode.SingleTask || (existing == top && ((flags & ActivityFlags.SingleTop) != 0 || type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode == LaunchMode.SingleTop))))
            {
                foreach (var above in Activities.SkipWhile(a => a != existing).Skip(1).Reverse()) Destroy(above);
                existing.Intent = intent;
                existing.PerformNewIntent(intent);
                if (existing.State != Activity.LifeState.Resumed) Resume(existing);
                return;
            }
            if (top != null && top.State == Activity.LifeState.Resumed) top.PerformPause();
            var activity = Create(type);
            activity.Intent = intent;
            lock (_stack) _stack.Add(activity);
            activity.PerformCreate(null);
            activity.PerformStart(false);
            activity.PerformPostCreate(null);
            activity.PerformResume();
            if ((flags & (ActivityFlags.ClearTask | ActivityFlags.NewTask)) == (ActivityFlags.ClearTask | ActivityFlags.NewTask))
                foreach (var below in Activities.Where(a => a != activity).Reverse()) Destroy(below);
            if (top != null && _stack.Contains(top))
            {
                if (top.State == Activity.LifeState.Paused) top.PerformStop();
                if (top.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true || (flags & ActivityFlags.NoHistory) != 0) Destroy(top);
            }
        }

        void Resume(Activity a)
        {
            if (a.State == Activity.LifeState.Stopped) a.PerformStart(true);
            a.PerformResume();
        }

        void Destroy(Activity a)
        {
            if (a.State == Activity.LifeState.Resumed) a.PerformPause();
            if (a.State == Activity.LifeState.Paused || a.State == Activity.LifeState.Started) a.PerformStop();
            if (a.State != Activity.LifeState.Destroyed) a.PerformDestroy();
            lock (_stack) _stack.Remove(a);
        }

        public virtual void Finish(Activity activity)
        {
            new Handler(Looper.MainLooper).Post(() =>
            {
                var wasTop = Top == activity;
                Destroy(activity);
                var top = Top;
                if (wasTop && top != null && !InBackground) Resume(top);
            });
        }

        public virtual bool MoveTaskToBack(Activity activity)
        {
            InBackground = true;
            var top = Top;
            if (top?.State == Activity.LifeState.Resumed) top.PerformPause();
            if (top?.State == Activity.LifeState.Paused) top.PerformStop();
            return true;
        }

        /// <summary>The user removes the app from the recent apps: its activities are destroyed, then each started service hears OnTaskRemoved.</summary>
        public virtual void RemoveTask()
        {
            new Handler(Looper.MainLooper).Post(() =>
            {
                var root = Activities.FirstOrDefault()?.Intent;
                foreach (var a in Activities.Reverse()) Destroy(a);
                foreach (var s in Context.StartedServices()) s.OnTaskRemoved(root);
            });
        }

        /// <summary>Brings the task back after MoveTaskToBack.</summary>
        public virtual void BringToFront()
        {
            InBackground = false;
            var top = Top;
            if (top != null && top.State != Activity.LifeState.Resumed) Resume(top);
        }

        public virtual void Back()
        {
            var dialog = Dialog.Showing.LastOrDefault();
            if (dialog != null) dialog.OnBackPressed();
            else if (Top?.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Back)) == false) Top?.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, Keycode.Back));
        }
    }

    public enum StartCommandResult { NotSticky = 2, Sticky = 1, RedeliverIntent = 3 }
    [Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public abstract class Service : ContextWrapper
    {
        protected Service() { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override Context ApplicationContext => Application.Context;
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public abstract IBinder OnBind(Intent intent);
        public virtual void OnTaskRemoved(Intent rootIntent) { }
        public virtual void OnDestroy() { }
    }

    [Flags] public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x08000000 }

    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Context _context; readonly Intent _intent;
        PendingIntent(Context context, Intent intent) { _context = context; _intent = intent; }
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent);
        public void Send() { if (_intent != null) _context.StartActivity(_intent); }
    }

    public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }

    public class AlarmManager : Java.Lang.Object
    {
        internal static readonly AlarmManager Instance = new AlarmManager();
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            var delay = type == AlarmType.Rtc || type == AlarmType.RtcWakeup ? triggerAtMillis - Java.Lang.JavaSystem.CurrentTimeMillis() : 0;
            new Handler(Looper.MainLooper).PostDelayed(operation.Send, Math.Max(0, delay));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string Label { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
        public bool Enabled { get; set; }
        public string Name { get; set; }
        public string Process { get; set; }
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Exported { get; set; }
        public bool Enabled { get; set; }
        public string Name { get; set; }
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
        }
    }

    /// <summary>The framework's own resource ids (android.R).</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Content = 0x01020002, Text1 = 0x01020014, Message = 0x0102000b, Title = 0x01020016, List = 0x0102000a,
                Button1 = 0x01020019, Button2 = 0x0102001a, Button3 = 0x0102001b, Home = 0x0102002c;
        }
        public sealed class Animation
        {
            public const int FadeIn = 0x010a0000, FadeOut = 0x010a0001, SlideInLeft = 0x010a0002, SlideOutRight = 0x010a0003;
        }
        public sealed class Drawable
        {
            public const int EditText = 0x01080018;
        }
    }
}
