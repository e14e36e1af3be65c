/*
 * Drives the app on a BettingPhone fixture with text commands ("tap", "type", "item", "scroll",
 * "picture", "wait") and checks the screen dump each call returns. The tests also read the server
 * store's user records to build expected texts and to see what the app's requests changed, such as
 * activation and documents. The Account helpers do the shared steps: they find a user by login,
 * log in from the home screen and poll until a slow screen appears. Each test class gets its
 * fixture through IClassFixture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Server;
using Tests.SportJobs;
using Xunit;

namespace Tests.AccountJobs
{
    /// <summary>
    /// The account jobs of a French account not yet activated, on the phone: the notice after log-in, the
    /// withdrawal pop-up, the documents' countdown and activation code, sending a document, the transactions' pages.
    /// </summary>
    internal static class Account
    {
        /// <summary>
        /// Logs the user in from the home's account button; the screen after it.
        /// </summary>
        public static string LogIn(BettingPhone phone, UserData user)
        {
            // users.json holds birth dates as yyyy-MM-dd, but the form takes dd/MM/yyyy, so
            // "1985-03-07" is typed as "07/03/1985". A date in any other format throws here,
            // before any tap.
            var birth = DateTime.ParseExact(user.BirthDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            return phone.Do("tap btnMyAccount", "type global_login_login " + user.Login, "type global_login_pwd " + user.Password,
                "type global_login_birthdate " + birth.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "tap global_login_signin_btn");
        }

        /// <summary>
        /// First throws when no user has that login. The object returned is the store's own
        /// instance, so later asserts on it see what the server changed.
        /// </summary>
        public static UserData User(BettingPhone phone, string login) => phone.Store.Users.First(u => u.Login == login);

        /// <summary>
        /// Lets the app run until the screen shows the text (the app waits on purpose, as the sending pop-up does).
        /// </summary>
        public static string WaitFor(BettingPhone phone, string text)
        {
            // Starts from the current screen, so a text that is already shown costs no waiting.
            var screen = phone.Do("screen");
            // At most 40 steps of "wait 250". If the text never shows, the last screen is returned
            // anyway, and the caller's next assert is the one that fails.
            for (var i = 0; i < 40 && !screen.Contains(text); i++)
                screen = phone.Do("wait 250");
            return screen;
        }
    }

    public class WithdrawPopUpTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public WithdrawPopUpTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void AUserWithDocumentsToUploadIsToldAndHisWithdrawalStopsAtThePopUpAboutDocuments()
        {
            var user = Account.User(_phone, "tpetit");
            var home = Account.LogIn(_phone, user);
            // The countdown is 29 minus the account's age in days. A user created 9 days ago reads
            // "Il vous reste 20 jours."
            Assert.Contains("snackbar_text TextView \"Un document n'a pas pu être validé. Téléchargez une autre version. Il vous reste "
                + (29 - user.CreatedDaysAgo) + " jours.\"", home);

            // With documents not validated, the withdraw button gives the documents pop-up instead
            // of a withdrawal.
            var popUp = _phone.Do("tap btnMyAccount", "tap account_withdrawButton");
            Assert.Contains("global_withdraw_pop_up_message TextView \"Vos documents ne sont pas encore validés", popUp);

            // Continuing from the pop-up closes it and lands on the document list, which must show
            // both a validated and a refused document.
            var documents = _phone.Do("tap global_withdraw_pop_up_continue_documents");
            Assert.DoesNotContain("global_withdraw_pop_up", documents);
            Assert.Contains("global_documents_document_status_docstatus TextView \"Validé\"", documents);
            Assert.Contains("global_documents_document_status_docstatus TextView \"Refusé\"", documents);
        }
    }

    public class DocumentsCountdownTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public DocumentsCountdownTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void TheCodeEntryCountsTheDaysLeftRefusesAWrongCodeAndTakesTheRightOne()
        {
            var user = Account.User(_phone, "nrichard");
            Assert.Contains("snackbar_text TextView \"Saisissez votre code d'activation.\"", Account.LogIn(_phone, user));

            // The code was posted when the last document was validated, the day after it was sent.
            var sent = user.Documents.Min(d => d.DaysAgo) - 1;
            var documents = _phone.Do("tap snackbar_action");
            // The days are counted from the validation day. If the newest document was sent 5 days
            // ago, then sent is 4 and the label reads "Il vous reste 25 jours."
            Assert.Contains("global_document_senddoc_step1label TextView \"Il vous reste " + (29 - sent) + " jours.\"", documents);

            // A wrong code only shows an error, and the store's user stays inactive.
            var refused = _phone.Do("type pin ZZZ999", "tap submit_area");
            Assert.Contains("TextView \"Erreur\"", refused);
            Assert.False(user.Activated);

            var confirmed = _phone.Do("type pin " + user.ActivationCode, "tap submit_area");
            Assert.Contains("NativeAppFrDocumentStep3AccountValidated TextView \"Félicitations\"", confirmed);
            // Once the account is validated, the code field is gone from the screen.
            Assert.DoesNotContain("pin EditText", confirmed);
            Assert.True(user.Activated);
        }
    }

    public class SendDocumentTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public SendDocumentTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void APictureOfTheProofOfAddressIsSentAndListedAsPendingACancelledOneSendsNothing()
        {
            var user = Account.User(_phone, "lbernard");
            Account.LogIn(_phone, user);
            _phone.Do("tap btnMyAccount", "item account_accountList 1", "tap global_document_senddoc_btn");

            // Cancelling the camera leaves the send button disabled and fires no intent.
            var cancelled = _phone.Do("item global_document_send_id_list 1", "item List 1", "picture cancel");
            Assert.Contains("global_document_send_validate_btn Button \"Valider et envoyer\" disabled", cancelled);
            Assert.DoesNotContain("intent:", cancelled);

            var picture = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(picture, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3, 0xFF, 0xD9 });
                var check = _phone.Do("item global_document_send_id_list 1", "item List 0", "picture " + picture);
                Assert.Contains("global_documents_validate_picture_validateBtn", check);
            }
            finally
            {
                // Runs even when the check screen's assert fails, so no temp file is left behind.
                File.Delete(picture);
            }
            // Only the send button's own line is tested, so other disabled controls on the screen
            // cannot make this fail. First throws if that button is missing.
            Assert.DoesNotContain("disabled", _phone.Do("tap global_documents_validate_picture_validateBtn").Split('\n').First(l => l.Contains("global_document_send_validate_btn")));
            // Nothing reaches the server until the send button is tapped.
            Assert.Empty(user.Documents);

            _phone.Do("tap global_document_send_validate_btn");
            // The sending pop-up waits on purpose, so the test polls until its check button shows.
            Account.WaitFor(_phone, "global_documents_sending_check");
            var documents = _phone.Do("tap global_documents_sending_check");
            // Single throws unless exactly one document was stored. Status 0 is the one listed as
            // "En cours de vérification".
            Assert.Equal(0, (int)user.Documents.Single().Statut);
            Assert.Contains("global_documents_document_status_docname TextView \"" + user.Documents.Single().OriginalName + "\"", documents);
            Assert.Contains("global_documents_document_status_docstatus TextView \"En cours de vérification\"", documents);
        }
    }

    public class TransactionsPagingTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public TransactionsPagingTests(BettingPhone phone)
        {
            _phone = phone;
        }

        /// <summary>
        /// Each transaction row holds one line with this layout id.
        /// </summary>
        private static int Rows(string screen) => screen.Split('\n').Count(l => l.Contains("global_account_transactionitem_layout"));

        [Fact]
        public void ScrollingToTheEndOfTheFirstPageLoadsTheNextOne()
        {
            var user = Account.User(_phone, "tpetit");
            Account.LogIn(_phone, user);
            var first = _phone.Do("tap btnMyAccount", "item account_accountList 0");
            // Carriage returns are removed so that the spinner and its child text match with
            // either line ending.
            Assert.Contains("global_transaction_filter_list MvxSpinner\n        TextView \"Toutes\"", first.Replace("\r", ""));
            Assert.Equal(25, Rows(first));

            // Scrolling to row 10 stays inside the first page and loads nothing.
            Assert.Equal(25, Rows(_phone.Do("scroll global_transactionListView 10")));
            // Scrolling to row 24, the last of the first page, loads what follows.
            var all = _phone.Do("scroll global_transactionListView 24");
            Assert.Equal(user.Transactions.Count, Rows(all));
            // The store dates each transaction at noon of its day, so ties on Date are broken by
            // Id. The oldest one on screen shows that the list reached its end.
            Assert.Contains("\"" + user.Transactions.OrderBy(t => t.Date).ThenBy(t => t.Id).First().Label + "\"", all);
            // Another filter starts again at the top: its first page until the next scroll.
            Assert.Equal(25, Rows(_phone.Do("item global_transaction_filter_list 2")));
        }
    }
}
