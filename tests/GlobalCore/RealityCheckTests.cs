/*
 * Checks the reality-check service after an FR log-in. LoggedInWithRealityCheckAsync routes a
 * legal context with a 60-minute cooldown and a log-in 130 minutes ago, plus two successive
 * transaction answers. It then applies a log-in state directly and initialises the service. The
 * tests read the time until the next pop-up, the pop-up text and the logout request, and count how
 * a timer subclass reacts to log-in, logout and continue.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Global.Core.Domains.Account;
using Global.Core.Domains.Auth.Fr;
using Global.Core.Events;
using Global.Core.Infrastructure;
using Xunit;

namespace Tests.GlobalCore
{
    /// <summary>
    /// The reality check: when the pop-up comes back, what it says, and what the player's answer
    /// does.
    /// </summary>
    [Collection("Global")]
    public class RealityCheckTests : IDisposable
    {
        /// <summary>
        /// A new instance per test gives each test its own host and a call counter starting at
        /// zero.
        /// </summary>
        private readonly GlobalTestHost _host = new GlobalTestHost();

        public void Dispose()
        {
            _host.Dispose();
        }
        /// <summary>
        /// Counts transaction calls for this test only, to choose the first or the later answer.
        /// </summary>
        private int _transactionsCalls;

        private async Task<IRealityCheckService> LoggedInWithRealityCheckAsync()
        {
            // Log-in time 130 minutes before now, which sets both the time played and the next due
            // pop-up.
            var loggedInAt = DateTime.UtcNow.AddMinutes(-130);
            _host.Route("GET legal/context", (r, b) => new { userRealityCheckLegalSetting = new { isEnabled = true, showPopup = true, cooldownTime = 60, lastLoginDate = loggedInAt } });
            // The counter is incremented before the compare, so the first call gets 5 won, 20 lost
            // and movement 41, and every later call gets 10 won, 0 lost and movement 42.
            _host.Route("GET accountRegulation/realityCheckTransactions", (r, b) => ++_transactionsCalls == 1
                ? new { winnings = 5.0, losses = 20.0, lastMvtId = 41L }
                : new { winnings = 10.0, losses = 0.0, lastMvtId = 42L });
            _host.Route("POST login/logout", (r, b) => true);
            await _host.LoadTranslationsAsync();
            // Applies the log-in state without any HTTP log-in, so only the routes above are
            // needed.
            await _host.Get<IFrUserContext>().ApplyLoginStateAsync(new FrUserModel { UserId = 7, Username = "jean", CurrencySymbol = "€", Currency = "EUR" });

            var service = _host.Get<IRealityCheckService>();
            await service.InitRealityCheckUserAsync();
            return service;
        }

        [Fact]
        public async Task ThePopUpComesBackAtTheEndOfEachCooldownCountedFromTheLogin()
        {
            var service = await LoggedInWithRealityCheckAsync();

            Assert.True(service.IsRealityCheckEnable());
            // 130 minutes after the login with a 60-minute cooldown: due in 50 minutes (+5 s).
            Assert.InRange(service.GetEndDate(), 50 * 60000 + 3000, 50 * 60000 + 5000);

            // Continuing moves the next pop-up a full cooldown away: 60 minutes, within the same 3
            // to 5 s margin.
            await service.SetPopupResultAsync(true);

            Assert.InRange(service.GetEndDate(), 60 * 60000 + 3000, 60 * 60000 + 5000);
            // Continuing must not log the user out.
            Assert.DoesNotContain(_host.Requests, r => r.StartsWith("POST login/logout"));
        }

        [Fact]
        public async Task ThePopUpAddsUpTheMovementsSinceTheLastOneAndTheTimePlayed()
        {
            var service = await LoggedInWithRealityCheckAsync();

            // The first call takes movement 41 with 5 won and 20 lost; the second asks from
            // lastMvt=41 and adds 10 and 0, giving the totals 15 and 20 checked below.
            await service.GetPopupMessageAsync();
            // Every whitespace character, including non-breaking spaces that French number formats
            // may use, becomes a plain space before comparing.
            var message = Regex.Replace(await service.GetPopupMessageAsync(), @"\s", " ");

            Assert.Contains("lastMvt=41", _host.Requests.Last(r => r.StartsWith("GET accountRegulation/realityCheckTransactions")));
            Assert.StartsWith("Vous jouez depuis 130 minutes. Gains : 15,00 €. Pertes : 20,00 €.", message);
            Assert.Empty(_host.Errors);
        }

        [Fact]
        public async Task StoppingLogsTheUserOut()
        {
            var service = await LoggedInWithRealityCheckAsync();

            // Answering false means stopping, which posts a logout and leaves the context logged
            // out.
            await service.SetPopupResultAsync(false);

            Assert.Contains(_host.Requests, r => r.StartsWith("POST login/logout"));
            Assert.False(_host.Get<IFrUserContext>().Authenticated);
        }

        [Fact]
        public async Task TheTimerStartsOnceAtLoginStopsAtLogoutAndRestartsWhenThePlayerGoesOn()
        {
            var service = await LoggedInWithRealityCheckAsync();
            // Starts and stops are counted instead of driving a platform timer.
            var timer = new CountingTimerService(_host.Get<Apps.Core.Infrastructure.IMessenger>(), service, _host.Get<IErrorHandler>());
            timer.RegisterLoginFireAndForget();
            var messenger = _host.Get<Apps.Core.Infrastructure.IMessenger>();
            // The timer subscribes on the thread pool, ResumeActivity last (other services also hear LoggedIn).
            await GlobalTestHost.WaitUntil(() => messenger.HasSubscriptionsFor<Apps.Core.Events.ResumeActivity>());

            // Log-in with the connection up must start the timer exactly once.
            messenger.Publish(new LoggedIn(this, "jean", 7));
            messenger.Publish(new Apps.Core.Events.ConnectivityChanged(this, true));
            await GlobalTestHost.WaitUntil(() => timer.Starts == 1);
            messenger.Publish(new LoggedOut(this));
            await GlobalTestHost.WaitUntil(() => timer.Stops == 1);
            // Continuing after the logout starts the timer again without another stop.
            await timer.SetPopupResultAsync(true);

            await GlobalTestHost.WaitUntil(() => timer.Starts == 2);
            Assert.Equal(1, timer.Stops);
        }

        /// <summary>
        /// The platform's timer, counted.
        /// </summary>
        private class CountingTimerService : TimerRealityCheckService
        {
            public int Starts;
            public int Stops;

            public CountingTimerService(Apps.Core.Infrastructure.IMessenger messenger, IRealityCheckService service, IErrorHandler errorHandler)
                : base(messenger, service, errorHandler)
            {
            }

            /// <summary>
            /// The base class calls these to start and stop its timer; they only count the calls.
            /// </summary>
            protected override bool InitTimer() { Starts++; return true; }
            protected override bool StopTimer() { Stops++; return false; }
            /// <summary>
            /// No pop-up is shown, so the flow runs without a screen.
            /// </summary>
            public override Task ShowPopupAsync() { return Task.FromResult(0); }
        }
    }
}
