/*
 * Keeps four app-level values in the shared cross-platform settings store reached through
 * CrossSettings.Current: a phone culture name, a change set number, a language code and an
 * updater-setup flag. Each property reads with a fallback default and writes straight through, so
 * nothing is held in the instance and every instance sees the same stored values. Subclasses can
 * change the fallbacks for culture name and language code by overriding the two virtual methods.
 */
using Apps.Core.Infrastructure.Settings;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Global.Core.Infrastructure.Settings
{
    public class AppSettings : IAppSettings, IUpdaterSettings
    {
        /// <summary>
        /// These strings are the stored identifiers; changing one leaves earlier saved values
        /// unreachable, and the getter then returns its default.
        /// </summary>
        private const string PhoneCultureNameKey = "phoneCultureName";
        private const string ChangeSetNumberKey = "changSetVersion";
        private const string LanguageCodeKey = "languageCode";
        private const string IsUpdaterAlreadySetKey = "services_registry_setup_complete";

        private static ISettings Settings
        {
            get { return CrossSettings.Current; }
        }

        /// <summary>
        /// Fallback that PhoneCultureName returns until a value is stored; overriding it changes
        /// only that fallback, not what is saved.
        /// </summary>
        protected virtual string GetPhoneCultureNameKey()
        {
            return string.Empty;
        }

        public string PhoneCultureName
        {
            get { return Settings.GetValueOrDefault(PhoneCultureNameKey, GetPhoneCultureNameKey()); }
            set { Settings.AddOrUpdateValue(PhoneCultureNameKey, value); }
        }

        public int ChangeSetNumber
        {
            // Returns -1 until a number has been saved, so a stored 0 can be told apart from no
            // value.
            get { return Settings.GetValueOrDefault(ChangeSetNumberKey, -1); }
            set { Settings.AddOrUpdateValue(ChangeSetNumberKey, value); }
        }

        protected virtual string GetDefaultLanguageCodeKey()
        {
            return "en";
        }

        public string LanguageCode
        {
            get { return Settings.GetValueOrDefault(LanguageCodeKey, GetDefaultLanguageCodeKey()); }
            set { Settings.AddOrUpdateValue(LanguageCodeKey, value); }
        }

        public bool IsUpdaterAlreadySet
        {
            get { return Settings.GetValueOrDefault(IsUpdaterAlreadySetKey, false); }
            set { Settings.AddOrUpdateValue(IsUpdaterAlreadySetKey, value); }
        }
    }
}
