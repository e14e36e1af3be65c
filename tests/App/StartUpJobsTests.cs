using System;
using System.Linq;
using Android.App;
using JavaLibraries.Etpushsdk;
using Newtonsoft.Json.Linq;
using Plugin.Settings;
using Tests.SportJobs;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// A link to the app (evsavelsport://PAGE/ID) opens its page, whether it starts the app or reaches it
    /// running; a page the app doesn't know leaves it on the home.
    /// </summary>
    public class DeepLinkTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public DeepLinkTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void ALinkOpensItsPageAndAnUnknownPageTheHome()
        {
            var promotion = _phone.Do("open evsavelsport://promotion/3");
            Assert.Contains("fragments: HeaderView, PromotionView", promotion);
            Assert.Contains("/web/sso/promotion/3", promotion);

            var register = _phone.Restart(p => p.LaunchLink = "evsavelsport://register");
            Assert.Contains("fragments: HeaderView, RegisterView", register);
            Assert.Contains("/web/sso/appRegisterStep1", register);

            var promotions = _phone.Restart(p => p.LaunchLink = "evsavelsport://promotions");
            Assert.Contains("global_sidemenu_promotions_title TextView \"Promotions\"", promotions);
            Assert.DoesNotContain("##", promotions);

            var home = _phone.Do("open evsavelsport://nothing");
            Assert.Contains("== SportMainActivity\nfragments: HeaderView, SportBettingSlipSmallModeFragment, SportHomeFragment\n", home.Replace("\r", ""));
            // The home already open came back, the register page above it closed: no second home is stacked.
            Assert.Single(ActivityHost.Current.Activities);
        }
    }

    /// <summary>
    /// A push opens the app with its page in the _od extra; the logged-in user is known to the push SDK by his
    /// subscriber key.
    /// </summary>
    public class PushTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public PushTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void APushOpensItsPageAndTheLoggedInUserGivesTheSdkHisSubscriberKey()
        {
            var promotion = _phone.Restart(p => p.LaunchExtras["_od"] = "evsavelsport://promotion/1");
            Assert.Contains("fragments: HeaderView, PromotionView", promotion);
            Assert.Contains("/web/sso/promotion/1", promotion);
            Assert.Null(ETPush.getInstance().SubscriberKey);

            _phone.LogIn();
            for (var end = DateTime.UtcNow.AddSeconds(10); ETPush.getInstance().SubscriberKey == null && DateTime.UtcNow < end;)
                _phone.Do("wait 100");

            Assert.Equal("evsavel-fr-1", ETPush.getInstance().SubscriberKey);
        }
    }

    /// <summary>
    /// A newer version on the server: an optional update can be put off, a mandatory one stays and only opens
    /// the store.
    /// </summary>
    public class UpdateTests : IClassFixture<BettingPhone>
    {
        private const string Later = "Button1 Button \"Plus tard\"";
        private readonly BettingPhone _phone;

        public UpdateTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void AnOptionalUpdateCanBePutOffAMandatoryOneOnlyOpensTheStore()
        {
            var update = (JObject)_phone.Store.Content["update"];
            update["latest"] = "3.3.0";
            var optional = NextScreenAfterTheCheck("\"IsBlocking\":false");
            Assert.Contains("Message TextView \"Une nouvelle version de Evsavel Sport est disponible.\"", optional);
            Assert.Contains(Later, optional);
            Assert.DoesNotContain("dialog:", _phone.Do("tap Button1"));

            update["minimum"] = "3.3.0";
            var mandatory = NextScreenAfterTheCheck("\"IsBlocking\":true");
            Assert.Contains("n'est plus prise en charge", mandatory);
            Assert.DoesNotContain(Later, mandatory);
            Assert.Contains("n'est plus prise en charge", _phone.Do("back"));
            Assert.Contains("intent: android.intent.action.VIEW " + update["store"], _phone.Do("tap Button2"));
        }

        /// <summary>
        /// The app started again asks for updates when its first screen shows and keeps the answer, which the
        /// next screen shown tells (an app installed anew tells it at once).
        /// </summary>
        private string NextScreenAfterTheCheck(string answer)
        {
            _phone.Restart();
            for (var end = DateTime.UtcNow.AddSeconds(10); !CrossSettings.Current.GetValueOrDefault("settingsUpdateKey", "").Contains(answer) && DateTime.UtcNow < end;)
                _phone.Do("wait 100");
            return _phone.Do("tap btnMyAccount");
        }
    }

    /// <summary>
    /// The reality check of a logged-in user: at the end of his cooldown it tells the time played and what he
    /// won and lost since the log-in; he goes on playing or stops, which logs him out.
    /// </summary>
    public class RealityCheckPopUpTests : IClassFixture<BettingPhone>
    {
        private const string Balance = "balance TextView";
        private readonly BettingPhone _phone;

        public RealityCheckPopUpTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void ThePopUpShowsTheFiguresAfterTheCooldownContinueKeepsPlayingStopLogsOut()
        {
            var store = _phone.Store;
            var user = store.Users.First(u => u.Login == "jdupont");
            user.RealityCheckMinutes = 1;
            // The server dates each log-in 55 s back: the one-minute cooldown ends 10 s after it (with the pop-up's 5 s).
            store.Clock = () => DateTime.Now.AddSeconds(-55);

            _phone.LogIn();
            store.AddTransaction(user, "win", "Gain Lyon - Nice", 12.5m, null, "S-0000102");
            var popUp = _phone.DoUntil(screen => screen.Contains("reality_check_continue"), "screen");
            Assert.Contains("reality_check_message TextView \"Vous jouez depuis 1 minutes. Gains : 12,50 €. Pertes : 0,00 €.\"", popUp);
            var playing = _phone.Do("tap reality_check_continue");
            Assert.DoesNotContain("dialog:", playing);
            Assert.Contains(Balance, playing);

            // Logged out from the account screen (the timer stops), then in again: the pop-up's stop logs out.
            _phone.Do("tap btnMyAccount", "tap account_logoutButton");
            _phone.LogIn();
            _phone.DoUntil(screen => screen.Contains("reality_check_logout"), "screen");
            var loggedOut = _phone.DoUntil(screen => !screen.Contains(Balance), "tap reality_check_logout");
            Assert.DoesNotContain(Balance, loggedOut);
            Assert.DoesNotContain("dialog:", loggedOut);
            Assert.DoesNotContain(store.Sessions.Values, s => s.User == user);
        }
    }

    /// <summary>
    /// The phone of a user in a restricted country.
    /// </summary>
    public class RestrictedCountryPhone : BettingPhone
    {
        public RestrictedCountryPhone() : base(store => store.Content["country"] = "US")
        {
        }
    }

    /// <summary>
    /// From a restricted country the app shows the restricted screen, which back doesn't leave; a recheck that
    /// finds access open again returns to the home.
    /// </summary>
    public class RestrictedTests : IClassFixture<RestrictedCountryPhone>
    {
        private const string Restricted = "fragments: HeaderView, RestrictedView";
        private readonly BettingPhone _phone;

        public RestrictedTests(RestrictedCountryPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void TheRestrictedScreenHoldsTheUserUntilARecheckFindsAccess()
        {
            var restricted = _phone.DoUntil(screen => screen.Contains(Restricted), "screen");
            Assert.Contains("global_restricted_title TextView \"Ce service n'est pas accessible depuis votre pays.\"", restricted);
            Assert.Contains(Restricted, _phone.Do("back"));

            foreach (var session in _phone.Store.Sessions.Values) session.Country = "FR";
            // The answers are kept 15 s: a recheck asks afresh.
            Assert.Contains("== SportMainActivity", _phone.Do("tap global_restricted_recheck_button"));
        }
    }
}
