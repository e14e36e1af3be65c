// Part of the Android host stand-in: Android.Content (Context, Intent, shared preferences, content resolver
// and the sync framework, broadcast receivers, dialog interfaces), Android.Content.PM and Java.IO.File.
// Context.StartActivity hands the intent to Android.App.ActivityHost.Current; Context.StartService creates and
// runs the service. The app's data lives under Context.DataDirectory (default: AppContext.BaseDirectory/data,
// the device may set another folder before the app starts).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    /// <summary>
    /// Stands in for the Android content layer with state kept inside the process: one preferences
    /// object per name, loaded from and saved back to an XML file under Context.DataDirectory; one
    /// service instance per type, created and started on the UI loop; and process-wide tables of
    /// content observers, syncable authorities and periodic sync timers. A periodic sync finds the
    /// service whose intent filter names the sync adapter action, binds it and calls its adapter.
    /// Package details come from AndroidManifest.xml beside the assemblies.
    /// </summary>
    public enum FileCreationMode { Private = 0 }

    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm", InputMethodService = "input_method", LayoutInflaterService = "layout_inflater",
            AccountService = "account", WindowService = "window";

        static string _dataDirectory;
        static readonly Dictionary<Type, Service> Services = new Dictionary<Type, Service>();

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The app's private folder (files, cache, shared preferences). Set by the device before the app starts.</summary>
        public static string DataDirectory
        {
            get => _dataDirectory ?? Path.Combine(AppContext.BaseDirectory, "data");
            set => _dataDirectory = value;
        }

        public virtual Resources Resources => Resources.Instance;
        public virtual Context ApplicationContext => Application.Context;
        public virtual string PackageName => PackageManager.Instance.PackageName;
        public virtual PackageManager PackageManager => PackageManager.Instance;
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual Android.Views.LayoutInflater LayoutInflater => Android.Views.LayoutInflater.From(this);
        public virtual Java.IO.File FilesDir => Java.IO.File.Folder(Path.Combine(DataDirectory, "files"));

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// defStyleAttr and defStyleRes are ignored here, so no default style applies, unlike
        /// Android, which falls back to them for attributes the set leaves out.
        /// </summary>
        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr = 0, int defStyleRes = 0)
            => new Android.Content.Res.TypedArray(Resources, set, attrs);

        /// <summary>
        /// Only these five names give a service here and any other gives null, while Android also
        /// serves many more, such as connectivity or notification.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case LayoutInflaterService: return Android.Views.LayoutInflater.From(this);
                case InputMethodService: return Android.Views.InputMethods.InputMethodManager.Instance;
                case AlarmService: return AlarmManager.Instance;
                case AccountService: return Android.Accounts.AccountManager.Instance;
                case WindowService: return Android.Views.WindowManagerImpl.Instance;
                default: return null;
            }
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        public virtual void StartActivity(Intent intent) => ActivityHost.Current.StartActivity(this, intent);

        internal static List<Service> StartedServices() { lock (Services) return Services.Values.ToList(); }

        /// <summary>Creates the service on first start (OnCreate), then hands it the intent (OnStartCommand), on the UI loop.</summary>
        public virtual ComponentName StartService(Intent service)
        {
            var type = service.Component?.Type;
            // An intent without a component gives null here, whereas Android 5.0 and later throws
            // for an implicit service intent.
            if (type == null) return null;
            new Handler().Post(() =>
            {
                Service s;
                lock (Services)
                    if (!Services.TryGetValue(type, out s)) { s = (Service)Activator.CreateInstance(type, true); Services[type] = s; s.OnCreate(); }
                // The start id is fixed at 1 on every start here; Android gives each start request
                // a new id.
                s.OnStartCommand(service, 0, 1);
            });
            return service.Component;
        }
    }

    public class ContextWrapper : Context
    {
        readonly Context _base;
        public ContextWrapper() { }
        public ContextWrapper(Context baseContext) { _base = baseContext; }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// With no base this returns itself, and no member is forwarded to the base context, unlike
        /// Android's ContextWrapper, which returns the base as given and delegates every call to
        /// it.
        /// </summary>
        public virtual Context BaseContext => _base ?? this;
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context context, Type type) { Type = type; }
        public Type Type { get; }
        public string ClassName => Type.FullName;
    }

    [Flags]
    public enum ActivityFlags { NoHistory = 0x40000000, SingleTop = 0x20000000, NewTask = 0x10000000, ClearTop = 0x04000000, ClearTask = 0x8000 }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW", ActionDial = "android.intent.action.DIAL", ActionSend = "android.intent.action.SEND",
            ActionMain = "android.intent.action.MAIN", ActionChooser = "android.intent.action.CHOOSER",
            ExtraText = "android.intent.extra.TEXT", ExtraSubject = "android.intent.extra.SUBJECT", ExtraEmail = "android.intent.extra.EMAIL",
            ExtraCc = "android.intent.extra.CC", ExtraIntent = "android.intent.extra.INTENT", ExtraTitle = "android.intent.extra.TITLE",
            CategoryLauncher = "android.intent.category.LAUNCHER", CategoryDefault = "android.intent.category.DEFAULT",
            CategoryBrowsable = "android.intent.category.BROWSABLE";

        Bundle _extras;

        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ComponentName Component { get; set; }
        public ActivityFlags Flags { get; set; }
        public IList<string> Categories { get; } = new List<string>();
        public Bundle Extras => _extras == null ? null : new Bundle(_extras);

        Bundle X => _extras ?? (_extras = new Bundle());
        public Intent SetAction(string action) { Action = action; return this; }
        /// <summary>
        /// Setting data leaves Type untouched here, and SetType leaves Data; Android's setData
        /// clears the type and setType clears the data.
        /// </summary>
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent AddCategory(string category) { Categories.Add(category); return this; }
        public Intent PutExtra(string name, string value) { X.PutString(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { X.PutRaw(name, value); return this; }
        public Intent PutExtra(string name, Java.Lang.Object value) { X.PutRaw(name, value); return this; }
        public Java.Lang.Object GetParcelableExtra(string name) => _extras?.GetRaw(name) as Java.Lang.Object;
        public string[] GetStringArrayExtra(string name) => _extras?.GetRaw(name) as string[];

        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);

        public override string ToString() => "Intent { " + string.Join(" ", new[] { Action == null ? null : "act=" + Action, Data == null ? null : "dat=" + Data, Type == null ? null : "typ=" + Type, Component == null ? null : "cmp=" + Component.ClassName, _extras == null ? null : "extras=" + _extras }.Where(s => s != null)) + " }";
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    public interface ISharedPreferences : IJavaObject
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        float GetFloat(string key, float defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    /// <summary>Preferences kept as Android keeps them: DataDirectory/shared_prefs/NAME.xml, a map of typed values.</summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> Open = new Dictionary<string, SharedPreferences>();
        readonly string _file;
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        SharedPreferences(string name)
        {
            _file = Path.Combine(Context.DataDirectory, "shared_prefs", name + ".xml");
            if (!System.IO.File.Exists(_file)) return;
            foreach (var e in XDocument.Load(_file).Root.Elements())
            {
                var key = (string)e.Attribute("name"); var v = (string)e.Attribute("value");
                switch (e.Name.LocalName)
                {
                    case "string": _values[key] = e.Value; break;
                    case "int": _values[key] = int.Parse(v); break;
                    case "long": _values[key] = long.Parse(v); break;
                    case "float": _values[key] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "boolean": _values[key] = bool.Parse(v); break;
                }
            }
        }

        internal static SharedPreferences Get(string name) { lock (Open) return Open.TryGetValue(name, out var p) ? p : Open[name] = new SharedPreferences(name); }

        public IDictionary<string, object> All { get { lock (_values) return new Dictionary<string, object>(_values); } }
        public bool Contains(string key) { lock (_values) return _values.ContainsKey(key); }
        /// <summary>
        /// A stored value of another type gives the default here, where Android throws
        /// ClassCastException.
        /// </summary>
        T Read<T>(string key, T def) { lock (_values) return _values.TryGetValue(key, out var v) && v is T t ? t : def; }
        public string GetString(string key, string defValue) => Read(key, defValue);
        public int GetInt(string key, int defValue) => Read(key, defValue);
        public long GetLong(string key, long defValue) => Read(key, defValue);
        public float GetFloat(string key, float defValue) => Read(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Read(key, defValue);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        void Save(Dictionary<string, object> changes, bool clear)
        {
            lock (_values)
            {
                if (clear) _values.Clear();
                foreach (var c in changes) if (c.Value == null) _values.Remove(c.Key); else _values[c.Key] = c.Value;
                var map = new XElement("map", _values.Select(p =>
                    p.Value is string s ? new XElement("string", new XAttribute("name", p.Key), s)
                    : new XElement(p.Value is int ? "int" : p.Value is long ? "long" : p.Value is float ? "float" : "boolean", new XAttribute("name", p.Key),
                        new XAttribute("value", p.Value is bool b ? (b ? "true" : "false") : Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture)))));
                Directory.CreateDirectory(Path.GetDirectoryName(_file));
                new XDocument(map).Save(_file);
            }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences _p; readonly Dictionary<string, object> _changes = new Dictionary<string, object>(); bool _clear;
            public Editor(SharedPreferences p) { _p = p; }
            ISharedPreferencesEditor Put(string key, object value) { _changes[key] = value; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);
            public ISharedPreferencesEditor Clear() { _clear = true; return this; }
            /// <summary>
            /// The file is written before returning, and a write error throws instead of giving
            /// false as Android does.
            /// </summary>
            public bool Commit() { _p.Save(_changes, _clear); return true; }
            /// <summary>
            /// Apply writes to disk before returning here; Android updates memory at once and
            /// writes in the background.
            /// </summary>
            public void Apply() => Commit();
        }
    }

    public class ContentValues : Java.Lang.Object { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentProviderAttribute : Attribute
    {
        public ContentProviderAttribute(string[] authorities) { Authorities = authorities; }
        public string[] Authorities { get; }
        public bool Exported { get; set; }
        public bool Syncable { get; set; }
        public string Name { get; set; }
    }

    public abstract class ContentProvider : Java.Lang.Object
    {
        public Context Context => Application.Context;
        public abstract bool OnCreate();
        public abstract int Delete(Android.Net.Uri uri, string selection, string[] selectionArgs);
        public abstract string GetType(Android.Net.Uri uri);
        public abstract Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values);
        public abstract Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder);
        public abstract int Update(Android.Net.Uri uri, ContentValues values, string selection, string[] selectionArgs);
    }

    public class ContentProviderClient : Java.Lang.Object { }

    public class SyncResult : Java.Lang.Object { }

    /// <summary>Change notification between observers and content, and the sync framework's periodic syncs.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();
        static readonly Dictionary<string, System.Threading.Timer> PeriodicSyncs = new Dictionary<string, System.Threading.Timer>();
        static readonly HashSet<string> Syncable = new HashSet<string>();
        readonly List<(string Uri, bool Descendants, Android.Database.ContentObserver Observer)> _observers = new List<(string, bool, Android.Database.ContentObserver)>();

        /// <summary>A new process of the app: its observers are gone and its sync service is made again for the next sync
        /// (the periodic syncs are the system's and go on).</summary>
        internal static void NewProcess()
        {
            lock (Instance._observers) Instance._observers.Clear();
            lock (Syncable) _syncService = null;
        }

        public void RegisterContentObserver(Android.Net.Uri uri, bool notifyForDescendents, Android.Database.ContentObserver observer)
        { lock (_observers) _observers.Add((uri.ToString(), notifyForDescendents, observer)); }

        public void UnregisterContentObserver(Android.Database.ContentObserver observer) { lock (_observers) _observers.RemoveAll(o => o.Observer == observer); }

        public void NotifyChange(Android.Net.Uri uri, Android.Database.ContentObserver observer, bool syncToNetwork = false)
        {
            var u = uri.ToString();
            List<Android.Database.ContentObserver> targets;
            lock (_observers) targets = _observers.Where(o => o.Uri == u || (o.Descendants && u.StartsWith(o.Uri + "/"))).Select(o => o.Observer).ToList();
            foreach (var o in targets) o.Dispatch(o == observer);
        }

        public static void SetIsSyncable(Android.Accounts.Account account, string authority, int syncable)
        { lock (Syncable) if (syncable > 0) Syncable.Add(authority); else Syncable.Remove(authority); }

        /// <summary>
        /// Nothing is recorded here, so periodic syncs run whatever this is set to; Android runs
        /// them only when automatic sync is on.
        /// </summary>
        public static void SetSyncAutomatically(Android.Accounts.Account account, string authority, bool sync) { }

        /// <summary>Runs the authority's sync adapter now and then every pollFrequency seconds, on a worker thread.</summary>
        public static void AddPeriodicSync(Android.Accounts.Account account, string authority, Bundle extras, long pollFrequency)
        {
            lock (PeriodicSyncs)
            {
                // Periodic syncs are keyed by authority alone here, so a later call replaces one
                // for another account or other extras; Android keeps one per account, authority
                // and extras.
                if (PeriodicSyncs.TryGetValue(authority, out var old)) old.Dispose();
                PeriodicSyncs[authority] = new System.Threading.Timer(_ => PerformSync(account, authority, extras), null, TimeSpan.Zero, TimeSpan.FromSeconds(pollFrequency));
            }
        }

        static Service _syncService;

        static void PerformSync(Android.Accounts.Account account, string authority, Bundle extras)
        {
            try
            {
                lock (Syncable) if (!Syncable.Contains(authority)) return;
                if (_syncService == null)
                {
                    var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                        .FirstOrDefault(t => typeof(Service).IsAssignableFrom(t) && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains("android.content.SyncAdapter")));
                    if (type == null) return;
                    _syncService = (Service)Activator.CreateInstance(type);
                    _syncService.OnCreate();
                }
                var adapter = (_syncService.OnBind(new Intent("android.content.SyncAdapter")) as AbstractThreadedSyncAdapter.SyncBinder)?.Adapter;
                adapter?.OnPerformSync(account, extras ?? new Bundle(), authority, new ContentProviderClient(), new SyncResult());
            }
            catch (Exception e) { Android.Util.Log.Error("SyncManager", e.ToString()); }
        }
    }

    public abstract class AbstractThreadedSyncAdapter : Java.Lang.Object
    {
        internal sealed class SyncBinder : Android.OS.Binder { public AbstractThreadedSyncAdapter Adapter; }
        readonly SyncBinder _binder;
        protected AbstractThreadedSyncAdapter(Context context, bool autoInitialize) { Context = context; _binder = new SyncBinder { Adapter = this }; }
        public Context Context { get; }
        public IBinder SyncAdapterBinder => _binder;
        public abstract void OnPerformSync(Android.Accounts.Account account, Bundle extras, string authority, ContentProviderClient provider, SyncResult syncResult);
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnCancelListener : IJavaObject { void OnCancel(IDialogInterface dialog); }
    public interface IDialogInterfaceOnDismissListener : IJavaObject { void OnDismiss(IDialogInterface dialog); }
    public interface IDialogInterfaceOnClickListener : IJavaObject { void OnClick(IDialogInterface dialog, int which); }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5, SensorLandscape = 6, SensorPortrait = 7, FullSensor = 10 }

    [Flags]
    public enum ConfigChanges { Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64, Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048, FontScale = 0x40000000 }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    [Flags]
    public enum Permission { Denied = -1, Granted = 0 }

    public enum PackageInfoFlags { Activities = 1, MetaData = 128 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }

    /// <summary>The installed app, as AndroidManifest.xml (next to the app's assemblies) describes it.</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();
        readonly XElement _manifest;
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";

        PackageManager()
        {
            var file = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
            _manifest = System.IO.File.Exists(file) ? XDocument.Load(file).Root : new XElement("manifest");
        }

        internal string PackageName => (string)_manifest.Attribute("package") ?? "app";

        /// <summary>A permission is granted when the manifest asks for it (no runtime prompt on this device).</summary>
        internal Permission CheckPermission(string permission) =>
            _manifest.Elements("uses-permission").Any(e => (string)e.Attribute(A + "name") == permission) ? Permission.Granted : Permission.Denied;

        /// <summary>
        /// packageName and flags are ignored here, so any name gives this app's details; Android
        /// throws NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new PackageInfo
        {
            PackageName = PackageName,
            VersionName = (string)_manifest.Attribute(A + "versionName") ?? "1.0",
            VersionCode = int.TryParse((string)_manifest.Attribute(A + "versionCode"), out var c) ? c : 1
        };

        /// <summary>The intent that starts the activity marked [Activity(MainLauncher = true)].</summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            // packageName is ignored here, so any name gives this app's launcher intent; Android
            // gives null for a package with no launcher activity.
            var type = ActivityHost.FindLauncher();
            return type == null ? null : new Intent(Application.Context, type).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
        }
    }
}

namespace Android.Accounts
{
    public class Account : Java.Lang.Object
    {
        public Account(string name, string type) { Name = name; Type = type; }
        public string Name { get; }
        public string Type { get; }
        public override bool Equals(object obj) => obj is Account a && a.Name == Name && a.Type == Type;
        public override int GetHashCode() => (Name + "/" + Type).GetHashCode();
    }

    public class AccountAuthenticatorResponse : Java.Lang.Object { }

    /// <summary>The accounts on the device (kept for the app's run).</summary>
    public class AccountManager : Java.Lang.Object
    {
        internal static readonly AccountManager Instance = new AccountManager();
        readonly HashSet<Account> _accounts = new HashSet<Account>();
        /// <summary>
        /// The password and userdata are dropped and accounts last only for the run; Android stores
        /// all three with the account across restarts.
        /// </summary>
        public bool AddAccountExplicitly(Account account, string password, Bundle userdata) { lock (_accounts) return _accounts.Add(account); }
    }

    public abstract class AbstractAccountAuthenticator : Java.Lang.Object
    {
        protected AbstractAccountAuthenticator(Android.Content.Context context) { }
        public IBinder IBinder { get; } = new Android.OS.Binder();
        public abstract Bundle AddAccount(AccountAuthenticatorResponse response, string accountType, string authTokenType, string[] requiredFeatures, Bundle options);
        public abstract Bundle ConfirmCredentials(AccountAuthenticatorResponse response, Account account, Bundle options);
        public abstract Bundle EditProperties(AccountAuthenticatorResponse response, string accountType);
        public abstract Bundle GetAuthToken(AccountAuthenticatorResponse response, Account account, string authTokenType, Bundle options);
        public abstract string GetAuthTokenLabel(string authTokenType);
        public abstract Bundle HasFeatures(AccountAuthenticatorResponse response, Account account, string[] features);
        public abstract Bundle UpdateCredentials(AccountAuthenticatorResponse response, Account account, string authTokenType, Bundle options);
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public File(File dir, string name) { Path = System.IO.Path.Combine(dir.Path, name); }
        internal static File Folder(string path) { Directory.CreateDirectory(path); return new File(path); }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Name => System.IO.Path.GetFileName(Path);
        /// <summary>
        /// The path is always made absolute first and the result is never null, while Java's
        /// getParentFile works on the path as given and gives null when it has no parent.
        /// </summary>
        public File ParentFile => new File(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
        public bool Exists() => System.IO.File.Exists(Path) || Directory.Exists(Path);
        /// <summary>
        /// Directories are deleted with their contents here; Java's File.delete removes only empty
        /// directories and returns false otherwise.
        /// </summary>
        public bool Delete() { if (System.IO.File.Exists(Path)) System.IO.File.Delete(Path); else if (Directory.Exists(Path)) Directory.Delete(Path, true); else return false; return true; }
        public override string ToString() => Path;
    }
}
