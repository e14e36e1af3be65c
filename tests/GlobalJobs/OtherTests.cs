/*
 * These tests cover the screens reached from the side menu's "Other" list, the footer and the
 * hidden version and admin screens. Each test checks the app's screen text against the fixture's
 * `Store`: its page content, help categories and recorded contact requests. Because the tests
 * navigate by item index, the expected order of items is part of each check.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Tests.SportJobs;
using Xunit;

namespace Tests.GlobalJobs
{
    /// <summary>The side menu's "Other" list (logged out, its second item) and the info pages it opens.</summary>
    public class OtherMenuTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public OtherMenuTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void OtherListsItsItemsAndEachInfoPageOpensOnItsServerPage()
        {
            // Logged out, index 1 of the side menu is the "Other" list.
            var other = _phone.Do("tap MenuButton", "item sidemenulist 1");
            var items = new[] { "Jeu responsable", "Aide", "Nous contacter", "Conditions générales", "À propos", "Vie privée" };
            // Joining the escaped items with `[\s\S]*` checks that all six labels appear in this
            // order.
            Assert.Matches(string.Join(@"[\s\S]*", items.Select(i => Regex.Escape("global_sidemenu_other_list_item_textview TextView \"" + i + "\""))), other);

            // Index 2, "Nous contacter", is left out because it opens the contact form that
            // `ContactTests` covers.
            var pages = new[] { (0, "web/sso/responsiblegaming", "responsiblegaming"), (1, "web/sso/help/faq", "help/faq"),
                (3, "web/sport/termsAndConditions", "termsAndConditions"), (4, "web/sso/about", "about"), (5, "web/sso/privacypolicy", "privacypolicy") };
            foreach (var (item, url, page) in pages)
            {
                var screen = _phone.Do("item global_sidemenu_other_list " + item);
                // The page must open on the expected URL, and its text must start with the first
                // entry of the store's content for that page key.
                Assert.Matches(Regex.Escape("url=" + _phone.BaseUrl + url) + @"\s+page " + Regex.Escape("\"" + (string)_phone.Store.Content["pages"][page][0]), screen);
                // Going back must return to the Other list, because the next loop pass taps an
                // item on it.
                Assert.Contains("fragments: HeaderView, OtherView", _phone.Do("back"));
            }
        }
    }

    /// <summary>The contact form: the server's categories and FAQ, a question refused empty and sent filled.</summary>
    public class ContactTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public ContactTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void TheFormShowsTheServersCategoriesAndFaqRefusesAnEmptyQuestionAndSendsAFilledOne()
        {
            var help = _phone.Store.Content["help"];
            var contact = _phone.Do("tap MenuButton", "item sidemenulist 1", "item global_sidemenu_other_list 2");
            // The spinner starts on the first help category's label.
            Assert.Matches(@"global_contact_selectedCategory MvxSpinner\s+TextView " + Regex.Escape("\"" + help[0]["label"] + "\""), contact);
            var second = help[1]["subs"][0];
            contact = _phone.Do("item global_contact_selectedCategory 1", "tap global_contact_faq_item_question 1");
            Assert.Contains("TextView \"" + second["label"] + "\"", contact);
            // Each FAQ entry holds a question at index 0 and its answer at index 1. The test
            // expects the second entry's question to be shown directly above its answer.
            Assert.Matches(Regex.Escape("global_contact_faq_item_question TextView \"" + second["faq"][1][0] + "\"") + @"\s+"
                + Regex.Escape("global_contact_faq_item_answer TextView \"" + second["faq"][1][1] + "\""), contact);

            // With only the email filled in, the send button stays disabled and no request reaches
            // the store.
            contact = _phone.Do("type global_contact_subtitle_email jean@example.fr", "tap global_contact_sendButton");
            Assert.Contains("global_contact_sendButton Button \"Envoyer\" disabled", contact);
            Assert.Empty(_phone.Store.ContactRequests);

            contact = _phone.Do("type global_contact_message Où est mon gain ?", "tap global_contact_sendButton");
            Assert.Contains("Message TextView \"Merci pour votre message. Votre demande n° 1001 a bien été envoyée.\"", contact);
            // Exactly one request must be stored once the message is filled in.
            var sent = Assert.Single(_phone.Store.ContactRequests);
            Assert.Equal("jean@example.fr", sent.Email);
            // The request carries the ids of the selected category and of its first sub-category.
            Assert.Equal((int)help[1]["id"], sent.SubjectId);
            Assert.Equal((int)second["id"], sent.SubSubjectId);
            // The check is `StartsWith` because the stored question only has to begin with the
            // typed text.
            Assert.StartsWith("Où est mon gain ?", sent.Question);
            // Dismissing the confirmation returns to the sport home.
            Assert.Contains("fragments: HeaderView, SportBettingSlipSmallModeFragment, SportHomeFragment", _phone.Do("tap Button1"));
        }
    }

    /// <summary>Seven taps on the menu's version open the version screen, seven on the version the admin screen.</summary>
    public class VersionAdminTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public VersionAdminTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void TheVersionScreenShowsTheVersionAndSevenTapsOpenTheAdminScreenWhichForcesAnIp()
        {
            _phone.Do("tap MenuButton");
            // The taps on the logo are sent together, and seven of them open the version screen.
            var version = _phone.Do(Enumerable.Repeat("tap global_sidemenu_logo", 7).ToArray());
            Assert.Contains("global_versionname_txt TextView \"3.2.0\"", version);
            // Six taps on the version text leave the version screen still showing.
            Assert.Contains("fragments: HeaderView, VersionView", _phone.Do(Enumerable.Repeat("tap global_versionname_txt", 6).ToArray()));

            // The seventh tap, counted across both `Do` calls, opens the admin screen.
            var admin = _phone.Do("tap global_versionname_txt");
            Assert.Contains("fragments: HeaderView, AdminView", admin);
            Assert.Contains("global_admin_WebApiBaseUrlGlobal TextView \"" + _phone.BaseUrl + "global/api/\"", admin);
            Assert.Contains("global_admin_WebAppSsoBaseUrlUniverse TextView \"" + _phone.BaseUrl + "web/sso/\"", admin);

            // The IP shown by default is the host of the base URL.
            Assert.Contains("global_admin_ip TextView \"" + new Uri(_phone.BaseUrl).Host + "\"", admin);
            admin = _phone.Do("item global_admin_ip_list 2", "tap account_forceIpButton");
            Assert.Contains("Message TextView \"True\"", admin);
            Assert.Contains("global_admin_ip TextView \"81.48.0.5\"", _phone.Do("tap Button1"));
        }
    }

    /// <summary>The footer under the home: a link opens its page in the app, an icon and the FR banner their sites.</summary>
    public class FooterTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public FooterTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void AFooterLinkOpensItsPageAndTheIconsAndTheBannerTheirSites()
        {
            // The `screen` command only dumps the current home without acting on it.
            var home = _phone.Do("screen");
            Assert.Contains("footerBanner FrFooterBannerView", home);
            Assert.Equal(2, Regex.Matches(home, "global_footer_icon MvxEvsavelImageView").Count);

            // The third footer link opens the help FAQ inside the app rather than in a browser.
            var page = _phone.Do("item global_footer_links 2");
            Assert.Contains("fragments: HeaderView, WebPageView", page);
            Assert.Matches(Regex.Escape("url=" + _phone.BaseUrl + "web/sso/help/faq") + @"\s+page " + Regex.Escape("\"Aide"), page);

            // Going back first restores the home, so the second icon and the banner can be tapped.
            // Each tap should raise a chooser intent with a VIEW action for its site.
            var intents = _phone.Do("back", "item global_footer_icons 1", "tap footerBanner");
            Assert.Contains("intent: android.intent.action.CHOOSER android.intent.action.VIEW http://www.arjel.fr/", intents);
            Assert.Contains("intent: android.intent.action.CHOOSER android.intent.action.VIEW http://www.joueurs-info-service.fr/", intents);
        }
    }
}
