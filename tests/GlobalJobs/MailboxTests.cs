/*
 * These tests drive the phone through its mailbox and check both the screen and the server's
 * stored messages. `Do` runs the given commands in order and returns text that the assertions
 * search. Logging in comes first, because the mailbox is reached through the logged-in menu. A
 * read or a delete is checked on screen and then against the store user's `Messages` list.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Tests.SportJobs;
using Xunit;

namespace Tests.GlobalJobs
{
    /// <summary>The mailbox of the side menu: the user's messages, a delete swiped open and cancelled or done.</summary>
    public class MailboxTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public MailboxTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void TheMailboxListsTheUsersMessagesADeleteRemovesOneAndACancelledOneKeepsIt()
        {
            var user = Menu.User(_phone);
            _phone.LogIn();
            var mailbox = _phone.Do("tap MenuButton", "item sidemenulist " + Menu.Mailbox);
            // Sorting by ascending `DaysAgo` puts the newest message first, which is the order the
            // mailbox is expected to list them in.
            var subjects = user.Messages.OrderBy(m => m.DaysAgo).Select(m => m.Subject).ToList();
            // Joining the escaped titles with `[\s\S]*` requires each title to come after the one
            // before it, with any text in between. With subjects A and B, A's title pattern must
            // appear before B's.
            Assert.Matches(string.Join(@"[\s\S]*", subjects.Select(t => Regex.Escape("mailbox_messagelistitem_title TextView \"" + t + "\""))), mailbox);

            // This index targets the bottom row, so the test needs the user to have at least one
            // message.
            var last = subjects.Count - 1;
            Assert.Contains("mailbox_messagelistitem_canceldelete_btn", _phone.Do("swipe mailbox_messagelist " + last));
            mailbox = _phone.Do("tap mailbox_messagelistitem_canceldelete_btn");
            Assert.DoesNotContain("mailbox_messagelistitem_canceldelete_btn", mailbox);
            Assert.Contains("\"" + subjects[last] + "\"", mailbox);

            mailbox = _phone.Do("swipe mailbox_messagelist " + last, "tap back3");
            Assert.DoesNotContain("\"" + subjects[last] + "\"", mailbox);
            Assert.Contains("\"" + subjects[0] + "\"", mailbox);
            Assert.DoesNotContain(user.Messages, m => m.Subject == subjects[last]);
        }
    }

    /// <summary>A message of the mailbox opened: it is read, the menu's badge goes down, the page's delete deletes it.</summary>
    public class ReadMessageTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public ReadMessageTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void AMessageOpenedIsReadTheBadgeGoesDownAndThePagesDeleteDeletesIt()
        {
            var user = Menu.User(_phone);
            // The unread count is taken before the message is opened, because opening it marks it
            // read.
            var unread = user.Messages.Count(m => m.IsNew);
            var message = user.Messages.Where(m => m.IsNew).OrderBy(m => m.DaysAgo).First();
            _phone.LogIn();

            // Tapping row 0 opens the top row, so the test relies on the newest message also being
            // unread.
            var page = _phone.Do("tap MenuButton", "item sidemenulist " + Menu.Mailbox, "tap front3 0");
            Assert.Matches(Regex.Escape("url=" + _phone.BaseUrl + "web/sso/message/" + message.Id) + @"\s+page " + Regex.Escape("\"" + message.Subject), page);
            // The message read from the store object earlier now reports itself as read.
            Assert.False(message.IsNew);
            var menu = _phone.Do("back", "back", "tap MenuButton");
            // With 3 unread before, the badge must now show 2.
            Assert.Matches(Regex.Escape(Menu.Item("Messagerie")) + @"\s+" + Regex.Escape(Menu.Badge(unread - 1)), menu);

            var mailbox = _phone.Do("item sidemenulist " + Menu.Mailbox, "tap front3 0", "js ssomailboxdelete");
            Assert.Contains("fragments: HeaderView, MailboxView", mailbox);
            Assert.DoesNotContain("\"" + message.Subject + "\"", mailbox);
            Assert.DoesNotContain(message, user.Messages);
        }
    }
}
