/*
 * Runs the account view models and services of the global core against GlobalTestHost. The host
 * answers HTTP routes with given objects, records requests, bodies, messages and timers, and
 * resolves registered services. Most tests first call LogInAsync, which loads translations and
 * applies a French user in euros. Each test sets up its own routes, and xUnit builds a fresh
 * instance per test, so Dispose tears the host down after every test. The update check runs
 * through PhoneUpdates, which fixes the app version and empties the lifecycle hooks.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Events;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Settings;
using Apps.Core.Infrastructure.Ui;
using Apps.Core.Log;
using Apps.Core.WebApi;
using Cirrious.CrossCore;
using Global.Core.Domains;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Domains.Account.Limits;
using Global.Core.Domains.Account.Limits.Fr;
using Global.Core.Domains.Auth.Fr;
using Global.Core.Domains.SideMenu;
using Global.Core.Domains.Translations;
using Global.Core.Events;
using Global.Core.Infrastructure.Services.Update;
using Global.Core.Infrastructure.Settings;
using Global.Core.Translation;
using Global.Core.ViewModels;
using Global.Core.ViewModels.Fr;
using Global.Core.ViewModels.Transactions;
using Tests.Support;
using Xunit;

namespace Tests.GlobalCore
{
    /// <summary>
    /// The rules of the account jobs: transactions by page, the mailbox badge, limits, the update
    /// check and the automatic logout.
    /// </summary>
    [Collection("Global")]
    public class AccountRulesTests : IDisposable
    {
        /// <summary>
        /// A new host is created for each test, since xUnit makes one class instance per test.
        /// </summary>
        private readonly GlobalTestHost _host = new GlobalTestHost();

        public void Dispose()
        {
            _host.Dispose();
        }

        private async Task LogInAsync()
        {
            // The logout route answers true, so a test that ends in a logout, such as the idle
            // one, gets a reply.
            _host.Route("POST login/logout", (r, b) => true);
            await _host.LoadTranslationsAsync();
            await _host.Get<IFrUserContext>().ApplyLoginStateAsync(new FrUserModel { UserId = 7, Username = "jean", CurrencySymbol = "€", Currency = "EUR" });
        }

        [Fact]
        public async Task TransactionsComeByPagesOf25UntilAShortPage()
        {
            await LogInAsync();
            _host.Route("GET Transactions/filters", (r, b) => new[] { 0, 2 });
            // A query containing "page=1&" gets 25 rows and any other page gets 3. The first page
            // fills 25, the second adds 3 to make 28, and that short page ends the list.
            _host.Route("GET Transactions/mvts", (r, b) => Enumerable.Range(0, r.RequestUri.Query.Contains("page=1&") ? 25 : 3)
                .Select(i => new { date = "01/02/2030", code = "Bet", stakeReference = "S" + i, creditAmount = 10m }));
            var transactions = Mvx.IocConstruct<TransactionsViewModel>();
            var ended = false;
            transactions.AllTransactionsLoaded += (s, e) => ended = true;

            transactions.Start();
            // Start loads the first page without waiting, so the test polls until the 25 rows are
            // in.
            await GlobalTestHost.WaitUntil(() => transactions.Transactions.Count == 25);
            await ((Apps.Core.Infrastructure.Commands.AsyncCommand)transactions.LoadMoreCommand).ExecuteAsync();
            // This second LoadMore comes after the short page, so it asks nothing. That is why
            // only two requests are counted.
            await ((Apps.Core.Infrastructure.Commands.AsyncCommand)transactions.LoadMoreCommand).ExecuteAsync();

            Assert.True(ended);
            Assert.Equal(28, transactions.Transactions.Count);
            Assert.Equal(2, _host.Requests.Count(r => r.StartsWith("GET Transactions/mvts?filter=All")));
            var first = transactions.Transactions[0];
            // The code "Bet" with reference S0 gives the French label "Pari S0".
            Assert.Equal("Pari S0", first.Libelle);
            // A formatted amount may use a no-break or narrow no-break space depending on the
            // runtime's culture data, so both are turned into plain spaces before comparing.
            Assert.Equal("10,00 €", first.Credit.Replace('\u00a0', ' ').Replace('\u202f', ' '));
        }

        [Fact]
        public async Task AHistoryLoadedToItsEndComesBackWhenTheScreenStartsAgain()
        {
            await LogInAsync();
            _host.Route("GET Transactions/filters", (r, b) => new[] { 0, 2 });
            _host.Route("GET Transactions/mvts", (r, b) => Enumerable.Range(0, 3)
                .Select(i => new { date = "01/02/2030", code = "Bet", stakeReference = "S" + i, creditAmount = 10m }));
            var transactions = Mvx.IocConstruct<TransactionsViewModel>();
            transactions.AllTransactionsLoaded += (s, e) => { };
            transactions.Start();
            await GlobalTestHost.WaitUntil(() => transactions.Transactions.Count == 3);

            // Starting again reloads from page 1. The first-page request count reaches 2 and the
            // list holds 3 rows again, not 6.
            transactions.Start();
            await GlobalTestHost.WaitUntil(() => _host.Requests.Count(r => r.StartsWith("GET Transactions/mvts?filter=All&page=1&")) == 2
                && transactions.Transactions.Count == 3);
        }

        [Fact]
        public async Task WhenTheSecondDocumentFailsToUploadItIsTheOneReportedAndTheFirstCountsAsSent()
        {
            await LogInAsync();
            Mvx.RegisterSingleton(Fake<IGoogleTagManagerService>.Make().Object);
            var documents = new[] { new DocumentsSendModel(1, new TranslationTuple("global", "DocumentsId"), "id", false, false),
                new DocumentsSendModel(2, new TranslationTuple("global", "DocumentsAddress"), "address", false, false) };
            var uploads = 0;
            // The fake counts its calls: the first upload completes and the second fails with an
            // exception.
            var service = Fake<IDocumentService>.Make().On("SendDocumentAsync",
                a => ++uploads == 2 ? Task.FromException(new InvalidOperationException("upload refused")) : Task.CompletedTask);
            var messenger = _host.Get<IMessenger>();
            var send = new DocumentsSendViewModel(service.Object, messenger, _host.Get<IMessageBoxService>(), null,
                Fake<IDocumentsProvider>.Make().Set("RelativeViews", documents).Object, _host.Get<ITranslationService>(), null, null);
            send.Start();
            await send.StartTask;
            // Both documents receive a validation result by id before the send, so both are
            // uploaded.
            messenger.Publish(new DocumentValidationResultMessage(this, 1, new byte[] { 1 }, null));
            messenger.Publish(new DocumentValidationResultMessage(this, 2, new byte[] { 2 }, null));
            DocumentsSentMessage sent = null;
            var token = messenger.Subscribe<DocumentsSentMessage>(m => sent = m); // kept: subscriptions are weak

            await send.SendDocumentsCommand.ExecuteAsync();

            Assert.Equal(2, uploads);
            // The first document is reported as sent even though the whole send ended in a
            // failure.
            Assert.Equal(new[] { 1 }, sent.Success.Select(d => d.Id));
            Assert.Equal(new[] { 2 }, sent.Failures.Select(d => d.Id));
        }

        [Fact]
        public async Task TheMailboxBadgeCountsNewMessagesAndGoesDownAsTheyAreRead()
        {
            await LogInAsync();
            Mvx.LazyConstructAndRegisterSingleton<IGetAllAvailableService, GetAllAvailableService>();
            _host.Route("GET Messages/CountNew", (r, b) => new { newMessagesCount = 3 });
            // One crosslink is answered, and that link is what the MoreProduct item is checked for
            // below.
            _host.Route("GET crosslinks/getallavailable", (r, b) => new { links = new[] { new { universCode = "casino", storeDownloadUrl = "http://127.0.0.1/casino" } } });
            var menu = Mvx.IocConstruct<FrGlobalSideMenuItemProvider>();

            var items = (await menu.GetMenuItemsAsync(true, CancellationToken.None)).ToList();
            var mailbox = items.Single(i => i.MenuItemType == MenuItemType.Mailbox);
            Assert.Equal("3", mailbox.Badge);
            Assert.DoesNotContain(items, i => i.MenuItemType == MenuItemType.Languages);
            Assert.Contains(items, i => i.MenuItemType == MenuItemType.MoreProduct);

            // DecAndRefresh lowers the badge from 3 to 2 without asking the server again, so
            // CountNew stays at one request.
            await menu.UpdateBadgesAsync(new UpdateSideMenuBadge(this, UpdateSideMenuBadgeTarget.Mailbox, UpdateSideMenuBadgeAction.DecAndRefresh), true, CancellationToken.None);

            Assert.Equal("2", mailbox.Badge);
            Assert.Equal(1, _host.Requests.Count(r => r.StartsWith("GET Messages/CountNew")));
        }

        [Fact]
        public async Task LimitsMustBePositiveAmountsAndTheServersAnswerIsShown()
        {
            // The POST answer carries both a message and the limits as the server kept them, so
            // the screen can show the saved values.
            _host.Route("GET fr/account/limits", (r, b) => new { weeklyMaxBet = 100m, weeklyMaxDeposit = 200 });
            _host.Route("POST fr/account/limits", (r, b) => new { message = "Limites enregistrées", limits = new { weeklyMaxBet = 100m, weeklyMaxDeposit = 150 } });
            Mvx.LazyConstructAndRegisterSingleton<ILimitsService, FrLimitsService>();
            await _host.LoadTranslationsAsync();
            var limits = Mvx.IocConstruct<FrLimitsViewModel>();
            limits.Start();
            await limits.StartTask;
            // 100m is shown as "100", without decimals.
            Assert.Equal("100", limits.WeeklyMaxBet);

            // A value that is not a number marks the field in error and disables the validate
            // command.
            limits.WeeklyMaxDeposit = "abc";
            Assert.True(limits.WeeklyMaxDepositHasError);
            Assert.False(limits.ValidateCommand.CanExecute(null));
            limits.WeeklyMaxDeposit = "150";
            await limits.ValidateCommand.ExecuteAsync();

            // The deposit limit is sent as the number 150, not as text.
            Assert.Contains("\"WeeklyMaxDeposit\":150", _host.Body("POST fr/account/limits"));
            Assert.Equal("150", limits.WeeklyMaxDeposit);
            // The server's message is shown under the "Informations" title.
            Assert.Equal("Informations: Limites enregistrées", _host.Messages.Single());
        }

        /// <summary>
        /// Type 2 is proposed and blocks. Type 1 is proposed but does not block. Both use the store
        /// URL and the text with %application% replaced. Type 3 is not proposed unless emergency is
        /// set, in which case the mobile site URL and the emergency text are used and it blocks.
        /// </summary>
        [Theory]
        [InlineData(2, false, true, "http://127.0.0.1/store", "Mettez à jour Paris FR")]
        [InlineData(1, false, true, "http://127.0.0.1/store", "Mettez à jour Paris FR")]
        [InlineData(3, false, false, null, null)]
        [InlineData(3, true, true, "http://127.0.0.1/m", "Service interrompu")]
        public async Task AnUpdateIsProposedUnlessOnlyRecommendedAndBlocksWhenMandatoryOrInEmergency(int updateType, bool emergency, bool proposed, string url, string text)
        {
            _host.Route("GET pub/update", (r, b) => new
            {
                lastVersionUrl = "http://127.0.0.1/store",
                mobileSiteUrl = "http://127.0.0.1/m",
                currentVersion = new { updateType, isEmergency = emergency, textUpdate = "Mettez à jour %application%", textEmergency = "Service interrompu", btn = new[] { "Plus tard", "Mettre à jour" } }
            });
            var updates = Mvx.IocConstruct<PhoneUpdates>();

            Assert.Equal(proposed, await updates.CheckUpdateAsync());

            // version=2.1 is the value PhoneUpdates returns from GetCurrentAppVersion.
            Assert.Contains("pub/update?version=2.1&lang=fr&osversion=10.0&channel=8&universe=1&appName=fr", _host.Requests.Single());
            var result = updates.GetUpdateResult();
            Assert.Equal(url, result?.Url);
            Assert.Equal(text, result?.Text);
            if (result != null)
            {
                Assert.Equal(updateType == 2 || emergency, result.IsBlocking);
                // With LastShow just set, a blocking result still has to be shown again, while an
                // optional one does not.
                result.LastShow = DateTime.Now;
                Assert.Equal(result.IsBlocking, updates.UpdatePopupHasToBeShown(result));
            }
        }

        [Fact]
        public async Task AnIdleUserIsLoggedOutAfter30MinutesAndAnActiveOneIsCheckedEveryMinute()
        {
            await LogInAsync();
            var settings = _host.Get<IGlobalSettings>();
            var autoLogout = _host.Get<IAutoLogoutService>();
            // Listening has to start before the interaction is published, or the interaction would
            // not be seen.
            autoLogout.ListenToUserInteractions();
            // An idle start 31 minutes back is past the 30-minute limit.
            settings.AutoLogoutIdleStartTime = DateTime.UtcNow.AddMinutes(-31);

            _host.Get<IMessenger>().Publish(new UserInteracted(this));
            // The interaction published before this check counts as activity. The user stays
            // logged in and the timer runs again with a 60000 ms, one-minute delay.
            await autoLogout.CheckAsync();

            var timer = _host.Timers.Single();
            Assert.True(timer.IsRunning);
            Assert.Equal(60000, timer.Delay);
            Assert.True(_host.Get<IFrUserContext>().Authenticated);

            // No interaction this time, so the 31 idle minutes log the user out. The timer stops,
            // the logout POST is sent and the message is shown.
            settings.AutoLogoutIdleStartTime = DateTime.UtcNow.AddMinutes(-31);
            await autoLogout.CheckAsync();

            Assert.False(timer.IsRunning);
            Assert.False(_host.Get<IFrUserContext>().Authenticated);
            Assert.Contains(_host.Requests, r => r.StartsWith("POST login/logout"));
            Assert.Equal("Déconnexion: Vous avez été déconnecté après 30 minutes d'inactivité.", _host.Messages.Single());
        }

        /// <summary>
        /// The phone's part of the update check: the running version.
        /// </summary>
        public class PhoneUpdates : UpdateManagementService
        {
            /// <summary>
            /// The base constructor gets null as its third argument; the other services come from
            /// the container.
            /// </summary>
            public PhoneUpdates(IErrorHandler errorHandler, IDeviceInfo deviceInfo, IHttpHelper httpHelper, INetworkConnectionService networkConnectionService,
                IConfigurationService configurationService, IAppSettings appSettings, ILogger logger)
                : base(errorHandler, deviceInfo, null, httpHelper, networkConnectionService, configurationService, appSettings, logger)
            {
            }

            /// <summary>
            /// Init, Resume and Pause are left empty, so the check runs only when a test calls
            /// CheckUpdateAsync.
            /// </summary>
            public override void Init() { }
            public override void Resume() { }
            public override void Pause() { }
            /// <summary>
            /// A fixed version of 2.1, which appears as version=2.1 in the update query.
            /// </summary>
            protected override Version GetCurrentAppVersion() { return new Version(2, 1); }
        }
    }
}
