using Android.App;
using Android.Content;
using Apps.Core.MvvmCross.Plugins.SecureStorage;

namespace AppAndroid.Core.Infrastructure
{
    /// <summary>
    /// Values kept in the app's private preferences, in its data folder, out of other apps' reach.
    /// </summary>
    public class DroidProtectedData : IMvxProtectedData
    {
        private const string PreferencesName = "protected_data";

        private static ISharedPreferences Preferences => Application.Context.GetSharedPreferences(PreferencesName, FileCreationMode.Private);

        public void Protect(string key, string value)
        {
            Preferences.Edit().PutString(key, value).Commit();
        }

        public string Unprotect(string key)
        {
            return Preferences.GetString(key, null);
        }

        public void Remove(string key)
        {
            Preferences.Edit().Remove(key).Commit();
        }
    }
}
