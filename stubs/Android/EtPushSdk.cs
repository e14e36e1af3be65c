// Part of the Android host stand-in: the push SDK's Java side (com.fenbetix.etpushsdk), which the app reaches
// through its binding (part 004) and JNIEnv, written from the calls of that binding. Configured, it calls the
// app's listener back on the UI thread; it keeps the subscriber key and the attributes it is given and writes
// what it receives to the log. Each configuration (each start of the app) makes a new SDK instance.
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace JavaLibraries.Etpushsdk
{
    [JavaClass("com/fenbetix/etpushsdk/util/EventBus")]
    public sealed class EventBus
    {
        static readonly EventBus Default = new EventBus();
        readonly List<object> _subscribers = new List<object>();

        public static EventBus getInstance() => Default;
        public void register(object subscriber) { lock (_subscribers) _subscribers.Add(subscriber); }
    }

    [JavaClass("com/fenbetix/etpushsdk/ETPushConfig")]
    public sealed class ETPushConfig
    {
        public string AppId, AccessToken, GcmSenderId;
        public bool Analytics, Wama;
    }

    [JavaClass("com/fenbetix/etpushsdk/ETPushConfig$Builder")]
    public sealed class ETPushConfigBuilder
    {
        readonly ETPushConfig _config = new ETPushConfig();

        public ETPushConfigBuilder(object context) { }
        public ETPushConfigBuilder setEtAppId(string id) { _config.AppId = id; return this; }
        public ETPushConfigBuilder setAccessToken(string token) { _config.AccessToken = token; return this; }
        public ETPushConfigBuilder setGcmSenderId(string id) { _config.GcmSenderId = id; return this; }
        public ETPushConfigBuilder setAnalyticsEnabled(bool enabled) { _config.Analytics = enabled; return this; }
        public ETPushConfigBuilder setWamaEnabled(bool enabled) { _config.Wama = enabled; return this; }
        public ETPushConfig build() => _config;
    }

    [JavaClass("com/fenbetix/etpushsdk/ETRequestStatus")]
    public sealed class ETRequestStatus
    {
    }

    [JavaClass("com/fenbetix/etpushsdk/data/Attribute")]
    public sealed class Attribute
    {
        readonly string _key, _value;

        public Attribute(string key, string value) { _key = key; _value = value; }
        public string getKey() => _key;
        public string getValue() => _value;
    }

    [JavaClass("com/fenbetix/etpushsdk/ETPush")]
    public sealed class ETPush
    {
        static ETPush _instance;
        readonly List<Attribute> _attributes = new List<Attribute>();

        /// <summary>The configured SDK; null before configureSdk.</summary>
        public static ETPush getInstance() => _instance;

        public static void configureSdk(ETPushConfig config, object listener)
        {
            var instance = _instance = new ETPush();
            Log.Info("ETPush", "configured for the app id \"" + config.AppId + "\"");
            new Handler(Looper.MainLooper).Post(() => JNIEnv.CallBack(listener, "onETPushConfigurationSuccess", instance, new ETRequestStatus()));
        }

        public string SubscriberKey { get; private set; }

        public void setSubscriberKey(string key)
        {
            SubscriberKey = key;
            Log.Info("ETPush", "subscriber key " + key);
        }

        public bool addAttribute(string key, string value)
        {
            lock (_attributes)
            {
                _attributes.RemoveAll(a => a.getKey() == key);
                _attributes.Add(new Attribute(key, value));
            }
            Log.Info("ETPush", "attribute " + key + "=" + value);
            return true;
        }

        public ICollection<Attribute> getAttributes() { lock (_attributes) return _attributes.ToList(); }

        public void invokeNotificationResourceId(object resourceId) => Log.Info("ETPush", "notification icon " + resourceId);
    }
}
