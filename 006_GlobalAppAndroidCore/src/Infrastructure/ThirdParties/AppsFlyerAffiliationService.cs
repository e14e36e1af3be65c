/*
 * Every tracking call goes through Track, which sets the AppsFlyer customer user id and then sends
 * one named event, with revenue values for deposits. Nothing reaches AppsFlyer when
 * Settings.WithoutThirdParties is set.
 */
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure;
using Com.Appsflyer;

namespace Global.AppAndroid.Core.Infrastructure.ThirdParties
{
    /// <summary>
    /// Tells AppsFlyer of the user's log-ins, registration and deposits, as in-app events of the
    /// user; nothing is sent when the app runs without third parties.
    /// </summary>
    public class AppsFlyerAffiliationService : IAffiliationService
    {
        public void TrackLoginAsync(string userId)
        {
            Track(userId, "af_login");
        }

        public void TrackFirstLoginAsync(string userId)
        {
            Track(userId, "first_login");
        }

        public void TrackDepositAsync(string userId, string currency, double amount, bool isFirstDeposit)
        {
            Track(userId, "af_purchase", Revenue(currency, amount));
            // A first deposit sends two events, af_purchase and then first_deposit, both with the
            // same revenue values.
            if (isFirstDeposit)
                TrackFirstDepositAsync(userId, currency, amount);
        }

        public void TrackFirstDepositAsync(string userId, string currency, double amount)
        {
            Track(userId, "first_deposit", Revenue(currency, amount));
        }

        public void TrackRegisterAsync(string userId)
        {
            Track(userId, "af_complete_registration");
        }

        /// <summary>
        /// The invariant culture keeps a dot as the decimal separator, so 12.5 becomes "12.5" and
        /// not "12,5" under a French culture. The strings become Java objects through implicit
        /// conversion.
        /// </summary>
        private static IDictionary<string, Java.Lang.Object> Revenue(string currency, double amount)
        {
            return new Dictionary<string, Java.Lang.Object>
            {
                { "af_revenue", amount.ToString(CultureInfo.InvariantCulture) },
                { "af_currency", currency }
            };
        }

        private static void Track(string userId, string eventName, IDictionary<string, Java.Lang.Object> values = null)
        {
            if (Settings.WithoutThirdParties)
                return;

            ErrorHandler.Run(() =>
            {
                // The user id is set before each event so that the event is attributed to that
                // user.
                AppsFlyerLib.Instance.SetCustomerUserId(userId);
                // When no values are passed, an empty map is sent instead of null.
                AppsFlyerLib.Instance.TrackEvent(Application.Context, eventName, values ?? new Dictionary<string, Java.Lang.Object>());
            });
        }
    }
}
