/*
 * Drives the FR log-in end to end against a host whose routes answer the global API. Each test
 * sets its routes, logs in through IFrAuthService with a fixed birth date, then checks the user
 * context, the recorded requests, and the snackbars, hints or errors the host collected. Recap,
 * failed log-in, contact form and crash recovery each reuse the same host set-up. The Global
 * collection keeps these tests from running beside the other host-based tests, because every host
 * resets the shared container and settings keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Events;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Ui;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.Fr;
using Global.Core.Domains.Other.Contact;
using Global.Core.Domains.Translations;
using Global.Core.Infrastructure.Settings;
using Global.Core.Infrastructure.StateMachine;
using Global.Core.ViewModels.Auth.Recap;
using Global.Core.ViewModels.SideMenu.Other;
using Tests.Support;
using Xunit;

namespace Tests.GlobalCore
{
    /// <summary>
    /// The FR log-in: credentials with the birth date, then the user info, then the state of the
    /// documents on the first page; a recap when the server asks for one.
    /// </summary>
    [Collection("Global")]
    public class FrLoginTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a newly initialised
        /// container and an empty request log.
        /// </summary>
        private readonly GlobalTestHost _host = new GlobalTestHost();

        public void Dispose()
        {
            // Puts back the default thread cultures that a log-in changes, so later tests format
            // numbers with their own culture.
            _host.Dispose();
        }

        /// <summary>
        /// The user-info route always answers 12.5 withdrawable and 2.5 bonus, so after it runs the
        /// balance is 15 whatever the log-in answer held. A null recap answer is serialised as JSON
        /// null.
        /// </summary>
        private void Server(object loginAnswer, object recapAnswer = null)
        {
            _host.Route("POST login/login", (r, b) => loginAnswer);
            _host.Route("POST login/recap", (r, b) => recapAnswer);
            _host.Route("GET account/userinfo", (r, b) => new { withdrawable = 12.5m, bonusbalance = 2.5m });
            // State 1 with 4 days left is what the first test's error snackbar reports once the
            // page-displayed message arrives.
            _host.Route("GET documents", (r, b) => new { state = 1, frRemainingDaysToUpload = 4, hasPendingDocuments = false });
        }

        /// <summary>
        /// Property names follow the JSON the client reads. A non-null reactivationDate and the
        /// balance are what the failure theory varies to pick its message.
        /// </summary>
        private static object User(DateTime? reactivationDate = null, decimal balance = 10m)
        {
            return new { userId = 7, username = "jean", balance, currency = "EUR", currencySymbol = "€", siteCode = "frfr", languageCode = "fr", culture = "fr-FR", reactivationDate };
        }

        private Task<FrLoginState> LoginAsync()
        {
            // The birth date is what the tests later find in request bodies as "1980-05-11", in
            // the log-in and again in the recap.
            return _host.Get<IFrAuthService>().LoginAsync("jean", "secret", true, CancellationToken.None, new DateTime(1980, 5, 11));
        }

        [Fact]
        public async Task LoginThenUserInfoThenTheDocumentsStillToSendOnTheFirstPage()
        {
            Server(new { status = "Ok", user = User() });
            await _host.LoadTranslationsAsync();

            var state = await LoginAsync();

            var user = _host.Get<IFrUserContext>();
            Assert.True(state.IsAuthenticated);
            Assert.True(user.Authenticated);
            // 15 is 12.5 + 2.5 from the user-info answer, which replaces the 10 sent back by the
            // log-in.
            Assert.Equal(15m, user.Balance);
            // The birth date goes out as a date only, with no time part.
            Assert.Contains("\"birthDate\":\"1980-05-11\"", _host.Body("POST login/login"));
            // Each recorded request is "METHOD path?query", a newline, then the body, so only the
            // first line is compared.
            var calls = _host.Requests.Select(r => r.Split('\n')[0]).ToList();
            // A missing user-info call gives IndexOf -1, which fails this check.
            Assert.True(calls.IndexOf("POST login/login") < calls.IndexOf("GET account/userinfo"));
            Assert.Equal("jean", (await _host.Get<IFrAuthService>().GetUserCredentialsAsync()).Username);

            // The documents check starts on its own when this message arrives, so the snackbar has
            // to be awaited.
            _host.Get<IMessenger>().Publish(new UniversePageDisplayedMessage(this));

            // WaitUntil polls for about 5 s and then asserts, so a snackbar that never appears
            // fails rather than hangs.
            await GlobalTestHost.WaitUntil(() => _host.Snackbars.Any());
            var notice = Assert.Single(_host.Snackbars);
            Assert.Equal(SnackbarMessageType.Error, notice.Item2);
            Assert.Equal("Envoyez vos justificatifs pour valider votre compte.<br/>Il vous reste 4 jours.", notice.Item1);
            // Errors holds whatever reached the host's error handler.
            Assert.Empty(_host.Errors);
        }

        [Fact]
        public async Task ARecapSendsTheActivationCodeAndTheAcceptanceWithTheKeptCredentials()
        {
            // Two items, whose order sets the indexes 0 and 1 cast below.
            var recap = new
            {
                display = true,
                recapItems = new object[]
                {
                    new { itemType = "ActivationRecapItem", limitDate = new DateTime(2030, 1, 31), address = "1 rue de la Paix", zipCode = "75002", town = "Paris" },
                    new { itemType = "ContractAcceptanceRecapItem", acceptLabel = "J'accepte le contrat" }
                }
            };
            // The log-in answers NeedRecap; only the later recap post answers Ok.
            Server(new { status = "NeedRecap", recap, user = User() }, new { status = "Ok", user = User() });

            var state = await LoginAsync();

            Assert.True(state.NeedRecap);
            // Until the recap is validated nobody is logged in and user info is not fetched.
            Assert.False(_host.Get<IUserContext>().Authenticated);
            Assert.DoesNotContain(_host.Requests, r => r.StartsWith("GET account/userinfo"));

            // Built from the container, so it works with the same auth service singleton that kept
            // the credentials from the log-in.
            var recapViewModel = Mvx.IocConstruct<RecapViewModel>();
            recapViewModel.Start();
            Assert.Equal(2, recapViewModel.Items.Count);
            // Validate stays disabled until the code is typed and the contract is accepted.
            Assert.False(recapViewModel.ValidateCommand.CanExecute(null));
            ((ActivationCodeRecapItemViewModel)recapViewModel.Items[0]).Manager.CodeActivation = "AB12CD";
            ((ContractAcceptanceRecapItemViewModel)recapViewModel.Items[1]).AcceptChecked = true;
            Assert.True(recapViewModel.ValidateCommand.CanExecute(null));

            await recapViewModel.ValidateCommand.ExecuteAsync();

            var sent = _host.Body("POST login/recap");
            // The recap post carries the code, the acceptance, and the user name, password and
            // birth date kept from the log-in.
            foreach (var part in new[] { "AB12CD", "\"Accepted\":true", "jean", "secret", "1980-05-11" })
                Assert.Contains(part, sent);
            Assert.True(_host.Get<IUserContext>().Authenticated);
            // The recap screen closes itself through a close hint once validation succeeds.
            Assert.Contains(_host.Screens.Hints, h => h is MvxClosePresentationHint);
            Assert.Empty(_host.Errors);
        }

        /// <summary>
        /// Each row gives the status, whether the account is closed for a while (reactivation date
        /// set), the balance, and the expected message. This test loads no translations, so the
        /// message is compared with the key itself; an unknown status gets the generic one.
        /// </summary>
        [Theory]
        [InlineData("WrongPseudoPassword", false, 10, "LoginWrongPseudoPasswordErr")]
        [InlineData("AccountDeactivatedByUser", true, 20, "LoginAccountDeactivatedByUserTempWithBalance")]
        [InlineData("AccountBlocked", false, 0, "LoginAccountDeactivatedByUserPerm")]
        [InlineData("SomethingNew", false, 10, "LoginGenericError")]
        public async Task AFailedLoginGivesTheTextOfItsStatusAndLogsNobodyIn(string status, bool closedForAWhile, int balance, string expectedMessage)
        {
            // A reactivation date of 2030-01-01 marks a temporary closure; otherwise it is null.
            Server(new { status, user = User(closedForAWhile ? new DateTime(2030, 1, 1) : (DateTime?)null, balance) });

            var state = await LoginAsync();

            Assert.False(state.IsAuthenticated);
            Assert.Equal(expectedMessage, state.Message);
            Assert.False(_host.Get<IUserContext>().Authenticated);
            // A failed log-in never goes on to fetch user info.
            Assert.DoesNotContain(_host.Requests, r => r.StartsWith("GET account/userinfo"));
        }

        [Fact]
        public async Task AGuestWhoLogsInWithTheContactFormOpenCanSendWithoutAnEmail()
        {
            await _host.LoadTranslationsAsync();
            var categories = new List<HelpCategoryModel> { new HelpCategoryModel { SubjectId = 1, CategoryLabel = "Mon compte",
                Subcategories = new List<HelpSubcategoryModel> { new HelpSubcategoryModel { Id = 11, SubjectId = 1 } } } };
            // The contact service answers one category with one subcategory, so the form has
            // something to choose.
            var service = Fake<IContactService>.Make().On("LoadCategoriesWithSubcategoriesAsync", a => Task.FromResult<ICollection<HelpCategoryModel>>(categories));
            // Two of the view model's dependencies are passed as null.
            var contact = new ContactViewModel(service.Object, _host.Get<IMessageBoxService>(), _host.Get<IMessenger>(), _host.Get<IUserContext>(),
                null, _host.Get<ITranslationService>(), null);
            contact.Start();
            // StartTask is awaited so the categories are loaded before the form is used.
            await contact.StartTask;
            contact.Question = "Où est mon gain ?";
            // As a guest with no email typed, sending is not allowed yet.
            Assert.False(contact.SendCommand.CanExecute(null));

            // Applying a log-in state straight to the user context, without any HTTP call, is
            // enough for the open form to enable sending.
            await _host.Get<IFrUserContext>().ApplyLoginStateAsync(new FrUserModel { UserId = 7, Username = "jean", CurrencySymbol = "€", Currency = "EUR" });

            Assert.True(contact.SendCommand.CanExecute(null));
        }

        [Fact]
        public void OnceRelogedAfterACrashTheUserIsNotRelogedAgainAtTheNextLaunch()
        {
            var settings = _host.Get<IGlobalSettings>();
            var machine = _host.Get<IApplicationStateMachineService>();
            // The flag lives in the settings file shared by every host in the run, so it is
            // removed even when an assertion fails.
            try
            {
                // With the flag set, starting the machine lands in the after-crash state.
                settings.PutAppCrashedWhilmeLoggedInFlag();
                machine.Start();
                Assert.Equal(State.AppRestartedAfterCrash, machine.State);
                // Relogging and then closing normally must clear the crash state, so the next
                // start below is a plain one.
                machine.Current.AutomaticallyRelogUser();
                machine.Current.CloseAppNormally();

                machine.Start();
                Assert.Equal(State.Default, machine.State);
            }
            finally
            {
                settings.RemoveAppCrashedWhilmeLoggedInFlag();
            }
        }
    }
}
