using System;
using System.Threading.Tasks;
using Android.App;
using Android.Gms.Tagmanager;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure;

namespace Global.AppAndroid.Core.Infrastructure.ThirdParties
{
    /// <summary>
    /// Pushes the app's language and the screens the user opens to Google Tag Manager's data layer;
    /// nothing is sent when the app runs without third parties.
    /// </summary>
    public class DroidGoogleTagManagerService : IGoogleTagManagerService
    {
        private const string ViewModelSuffix = "ViewModel";

        public Task InitializeAsync(string appLanguage)
        {
            return Task.Run(() => PushAppLanguageFireAndForget(appLanguage));
        }

        public void PushAppLanguageFireAndForget(string appLanguage)
        {
            Push("appLanguage", appLanguage);
        }

        /// <summary>
        /// The screen of a view model is its type name without the ViewModel suffix.
        /// </summary>
        public void PushScreenNameEventForFireAndForget(Type viewModelType)
        {
            var name = viewModelType.Name;
            PushScreenNameEventForFireAndForget(name.EndsWith(ViewModelSuffix) ? name.Substring(0, name.Length - ViewModelSuffix.Length) : name);
        }

        public void PushScreenNameEventForFireAndForget(string path)
        {
            Push("event", "openScreen", "screenName", path);
        }

        private static void Push(params Java.Lang.Object[] keysAndValues)
        {
            if (Settings.WithoutThirdParties)
                return;

            ErrorHandler.Run(() => TagManager.GetInstance(Application.Context).DataLayer.Push(DataLayer.MapOf(keysAndValues)));
        }
    }
}
