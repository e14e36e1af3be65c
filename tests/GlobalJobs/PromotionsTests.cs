/*
 * These tests check the side menu's promotions list against the fixture's stored promotions. A
 * promotion counts as running while its `startDaysAgo` is below its `days`. Only running
 * promotions are expected in the list, and each one must open its page on the server.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Tests.SportJobs;
using Xunit;

namespace Tests.GlobalJobs
{
    /// <summary>The side menu's promotions: the server's running promotions, each opening its page.</summary>
    public class PromotionsTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public PromotionsTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void ThePromotionsListTheServersRunningPromotions()
        {
            // Index 0 of the side menu is the promotions list.
            var promotions = _phone.Do("tap MenuButton", "item sidemenulist 0");
            foreach (var promotion in _phone.Store.Content["promotions"])
            {
                var title = "global_promotions_list_item_title TextView \"" + (string)promotion["Title"] + "\"";
                // A promotion that started 3 days ago and runs for 7 days must be listed. One that
                // started 7 days ago and runs for 7 days must not.
                if ((int)promotion["startDaysAgo"] < (int)promotion["days"]) Assert.Contains(title, promotions);
                else Assert.DoesNotContain(title, promotions);
            }
        }
    }

    /// <summary>
    /// These tests open each running promotion in list order and check the URL and the start of the
    /// page for each one.
    /// </summary>
    public class OpenPromotionTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public OpenPromotionTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void APromotionAndAChallengeOpenTheirPages()
        {
            // Ordering by `Position` gives the on-screen order, so list index `i` matches
            // `running[i]`.
            var running = _phone.Store.Content["promotions"].Where(p => (int)p["startDaysAgo"] < (int)p["days"]).OrderBy(p => (int)p["Position"]).ToList();
            _phone.Do("tap MenuButton", "item sidemenulist 0");
            for (var i = 0; i < running.Count; i++)
            {
                var page = _phone.Do("item global_sidemenu_promotions_list " + i);
                // Type 5 selects the challenge URL path. Every other type uses the promotion path.
                var kind = (int)running[i]["Type"] == 5 ? "challenge" : "promotion";
                Assert.Matches(Regex.Escape("url=" + _phone.BaseUrl + "web/sso/" + kind + "/" + running[i]["Id"]) + @"\s+page " + Regex.Escape("\"" + running[i]["Title"]), page);
                // Going back restores the list for the next tap.
                _phone.Do("back");
            }
            // This check proves the data holds at least one challenge, so the challenge branch was
            // actually exercised.
            Assert.Contains(running, p => (int)p["Type"] == 5);
        }
    }
}
