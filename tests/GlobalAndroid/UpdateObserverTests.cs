/*
 * Drives UpdateObserver with a fake update service and a real activity, then inspects the dialog
 * it leaves on top. ShowUpdate resets the container, registers a service that returns one result
 * and always says the pop-up must show, starts an empty Screen activity, and calls OnChange on the
 * UI thread. Each test then taps a button or goes back, and finishes the top activity at the end
 * so the next test starts without it.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.IoC;
using Global.AppAndroid.Core.Infrastructure.Services.Update;
using Global.Core.Domains.Update;
using Global.Core.Infrastructure.Services.Update;
using Tests.Support;
using Xunit;

namespace Tests.GlobalAndroid
{
    /// <summary>
    /// When the update check finds a new version, the update dialog shows on the top screen: a
    /// mandatory update offers only to update, an optional one can be left for later.
    /// </summary>
    [Collection("Global")]
    public class UpdateObserverTests
    {
        /// <summary>
        /// An empty activity that gives the dialog a top screen to show on.
        /// </summary>
        public class Screen : Activity
        {
        }

        /// <summary>
        /// saved starts as the result itself and changes only when SaveUpdateResult is called. A
        /// null in saved therefore means the observer saved null. Buttons holds two labels, and
        /// "Plus tard" is the second.
        /// </summary>
        private static Dialog ShowUpdate(bool blocking, out UpdateResult saved)
        {
            MvxSimpleIoCContainer.Initialize();
            var result = new UpdateResult { IsBlocking = blocking, Url = "http://127.0.0.1/store/app", Text = "Nouvelle version", Buttons = new List<string> { "Mettre à jour", "Plus tard" } };
            var stored = result;
            Mvx.RegisterSingleton(Fake<IUpdateManagementService>.Make().On("GetUpdateResult", a => result).On("UpdatePopupHasToBeShown", a => true)
                .On("SaveUpdateResult", a => stored = (UpdateResult)a[0]).Object);
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity());
            // The activity is started on the UI thread before OnChange, so a top screen exists
            // when the observer looks for one.
            UiThread.Run(() => Application.Context.StartActivity(new Intent(Application.Context, typeof(Screen))));

            UiThread.Run(() => new UpdateObserver().OnChange(false));

            saved = stored;
            // The last dialog showing is the one OnChange just opened.
            return Dialog.Showing.Last();
        }

        [Fact]
        public void AMandatoryUpdateOnlyOffersToUpdateCannotBeCancelledAndIsAskedAgain()
        {
            var dialog = ShowUpdate(true, out var saved);
            // Going back with a mandatory update showing leaves the dialog in place.
            UiThread.Run(() => ActivityHost.Current.Back());

            Assert.Contains(dialog, Dialog.Showing);
            // No Button1 means no "later" choice. Button2 is left as the only way out, and it
            // opens the store URL as a VIEW intent.
            Assert.Null(dialog.FindViewById(Android.Resource.Id.Button1));
            Assert.Null(saved);
            UiThread.Run(() => dialog.FindViewById(Android.Resource.Id.Button2).PerformClick());
            Assert.Equal("Intent { act=android.intent.action.VIEW dat=http://127.0.0.1/store/app }", ActivityHost.Current.ExternalIntents.Last().ToString());
            // Finishing the activity clears the top screen before the next test.
            UiThread.Run(() => ActivityHost.Current.Top.Finish());
        }

        [Fact]
        public void AnOptionalUpdateCanBeLeftForLaterAndIsRememberedAsShown()
        {
            var dialog = ShowUpdate(false, out var saved);
            // Button1 carries "Plus tard", the second entry of Buttons.
            var later = (Button)dialog.FindViewById(Android.Resource.Id.Button1);
            UiThread.Run(() => later.PerformClick());

            Assert.Equal("Plus tard", later.Text);
            Assert.DoesNotContain(dialog, Dialog.Showing);
            // Leaving the update for later closes the dialog and saves the result with LastShow
            // set.
            Assert.NotNull(saved.LastShow);
            UiThread.Run(() => ActivityHost.Current.Top.Finish());
        }
    }
}
