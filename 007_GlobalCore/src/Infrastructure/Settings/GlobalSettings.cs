/*
 * Persists session and app-state values in the shared CrossSettings store: idle start time, a
 * serialized user context, crash markers, a first-login flag, the last language code and
 * translation check times. Properties read with defaults and write through on every set, so state
 * lives only in the store and is shared by all instances. Translation check times use two keys,
 * one for the "global" universe and one for every other universe name. Crash state has two
 * separate forms: a boolean flag set and cleared by the Put/Remove methods, and an integer counter
 * raised by IncreaseCrashedFlag and reset by RemoveCrashedFlag.
 */
using System;
using Apps.Core.Helpers;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Global.Core.Infrastructure.Settings
{
    public class GlobalSettings : IGlobalSettings, ITranslationSettings
    {
        private static ISettings Settings => CrossSettings.Current;

        public DateTime AutoLogoutIdleStartTime
        {
            // default(DateTime), which is DateTime.MinValue, comes back when no idle start has
            // been stored.
            get => Settings.GetValueOrDefault("idleStartTime", default(DateTime));
            set => Settings.AddOrUpdateValue("idleStartTime", value);
        }

        private bool AppCrashedWhileUserLoggedIn
        {
            get => Settings.GetValueOrDefault("appCrashedWhileUserLoggedIn", false);
            set => Settings.AddOrUpdateValue("appCrashedWhileUserLoggedIn", value);
        }
        public string SerializedUserContext
        {
            get => Settings.GetValueOrDefault("serializedUserContext", string.Empty);
            set => Settings.AddOrUpdateValue("serializedUserContext", value);
        }

        public void SetTranslationsLastCheck(string universe)
        {
            // The match ignores case, so "Global" or "GLOBAL" also writes the global key; any
            // other name, whatever it is, writes the one shared universe key.
            if (universe.Equals("global", StringComparison.OrdinalIgnoreCase))
                Settings.AddOrUpdateValue("checkTradGlobalDate", DateTime.UtcNow);
            else
                Settings.AddOrUpdateValue("checkTradUniverseDate", DateTime.UtcNow);
        }

        public void PutAppCrashedWhilmeLoggedInFlag()
        {
            AppCrashedWhileUserLoggedIn = true;
        }

        public void RemoveAppCrashedWhilmeLoggedInFlag()
        {
            AppCrashedWhileUserLoggedIn = false;
        }

        public bool HasAppCrashedWhileUserLoggedIn()
        {
            return AppCrashedWhileUserLoggedIn;
        }

        /// <summary>
        /// Reads the stored count, which is 0 when nothing is saved, and writes it back plus one;
        /// the first call stores 1.
        /// </summary>
        public void IncreaseCrashedFlag()
        {
            AppCrashedFlag++;
        }

        public void RemoveCrashedFlag()
        {
            AppCrashedFlag = 0;
        }

        public int AppCrashedFlag
        {
            get => Settings.GetValueOrDefault("appCrashed", 0);
            set => Settings.AddOrUpdateValue("appCrashed", value);
        }

        public bool LoggedAtLeastOneTime
        {
            get => Settings.GetValueOrDefault("loggedAtLeastOneTime", false);
            set => Settings.AddOrUpdateValue("loggedAtLeastOneTime", value);
        }

        public DateTime GetTranslationsLastCheck(string universe)
        {
            // Uses the same key split as SetTranslationsLastCheck and returns default(DateTime)
            // when that check was never recorded.
            return universe.Equals("global", StringComparison.OrdinalIgnoreCase)
                ? Settings.GetValueOrDefault("checkTradGlobalDate", default(DateTime))
                : Settings.GetValueOrDefault("checkTradUniverseDate", default(DateTime));
        }

        public string LastLanguageCode
        {
            get { return Settings.GetValueOrDefault("LastLanguageCode", "en"); }
            set { Settings.AddOrUpdateValue("LastLanguageCode", value); }
        }
    }

    public class SettingAlreadySettledException : Exception
    {
        public SettingAlreadySettledException(string settingName)
            : base($"{settingName} was already settled previously. This error occurs to prevent any silent side effects")
        {
        }
    }
}
