using System.Linq;
using System.Text.RegularExpressions;
using Server;
using Tests.SportJobs;
using Xunit;

namespace Tests.GlobalJobs
{
    /// <summary>What a user does on the phone to reach the side menu's screens.</summary>
    internal static class Menu
    {
        /// <summary>The menu's items logged in: the ongoing and ended bets, the cash-out, then the mailbox.</summary>
        public const int Mailbox = 3;

        public static string Item(string label) => "global_sidemenu_list_item_text TextView \"" + label + "\"";

        public static string SportItem(string label) => "sport_sidemenu_list_item_text_id TextView \"" + label + "\"";

        public static string Badge(int count) => "global_sidemenu_list_item_badge TextView \"" + count + "\"";

        /// <summary>The user the phone logs in.</summary>
        public static UserData User(BettingPhone phone) => phone.Store.Users.Single(u => u.Login == "jdupont");
    }

    /// <summary>The side menu opened from the home, logged out and logged in.</summary>
    public class SideMenuTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public SideMenuTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void TheMenuListsItsItemsAndLoggedInTheMailboxWithTheUsersUnreadMessages()
        {
            var store = _phone.Store;
            var menu = _phone.Do("tap MenuButton");
            Assert.Contains(Menu.Item("Promotions"), menu);
            Assert.Contains(Menu.Item("Autres"), menu);
            Assert.Contains("TextView \"Version : ", menu);
            foreach (var competition in store.Competitions.Values.Where(c => c.Top))
                Assert.Contains(Menu.SportItem(competition.Name), menu);
            Assert.DoesNotContain(Menu.Item("Messagerie"), menu);
            Assert.DoesNotContain(Menu.SportItem("Paris en cours"), menu);

            var user = Menu.User(_phone);
            _phone.LogIn();
            menu = _phone.Do("tap MenuButton");
            Assert.Matches(Regex.Escape(Menu.Item("Messagerie")) + @"\s+" + Regex.Escape(Menu.Badge(user.Messages.Count(m => m.IsNew))), menu);
            Assert.Contains(Menu.SportItem("Paris en cours"), menu);
            Assert.Contains(Menu.SportItem("Paris terminés"), menu);
            Assert.Contains("sport_sidemenu_list_item_label_text_id TextView \"Mes favoris\"", menu);
            foreach (var favorite in user.Favorites)
                Assert.Contains(Menu.SportItem(store.Competitions[favorite].Name), menu);
        }
    }
}
