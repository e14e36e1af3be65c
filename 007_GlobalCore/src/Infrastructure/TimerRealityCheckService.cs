/*
 * Base class for a timer-driven reality check on a logged-in user; subclasses supply the timer and
 * the popup. After RegisterLoginFireAndForget subscribes it to messenger events, a login or
 * connectivity change initializes the user's reality check and starts the timer unless it is
 * already running. A logout stops the timer, and resuming the activity shows the popup again when
 * one is pending. _isRunning holds what the timer methods return and keeps repeated logins or
 * connectivity changes from starting a second timer. Answering the popup with continue calls
 * InitTimer again.
 */
using System;
using System.Threading.Tasks;
using Apps.Core.Events;
using Apps.Core.Infrastructure;
using Apps.Core.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Global.Core.Domains.Account;
using Global.Core.Domains.Legal;
using Global.Core.Events;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Infrastructure
{
    public abstract class TimerRealityCheckService : ITimerRealityCheckService
    {
        private readonly IMessenger _messenger;

        protected readonly IRealityCheckService RealityCheckService;
        protected readonly IErrorHandler ErrorHandler;
        public bool PendingRealityCheck { get; set; }

        /// <summary>
        /// Tokens are held in fields because the MvvmCross messenger keeps subscriptions by weak
        /// reference by default, so a dropped token would end its subscription.
        /// </summary>
        private MvxSubscriptionToken _loggedInSubscription;
        private MvxSubscriptionToken _loggedOutSubscription;
        private MvxSubscriptionToken _connectivityChangedSubscription;

        private MvxSubscriptionToken _resumeSubscription;
        private bool _isRunning;

        protected TimerRealityCheckService(IMessenger messenger, IRealityCheckService realityCheckService,
            IErrorHandler errorHandler)
        {
            _messenger = messenger;
            RealityCheckService = realityCheckService;
            ErrorHandler = errorHandler;
        }

        /// <summary>
        /// Subscribes on a thread-pool task and returns at once; the task is not awaited, so the
        /// caller cannot observe when subscribing finishes or whether it throws.
        /// </summary>
        public void RegisterLoginFireAndForget()
        {
            Task.Run(() => RegisterLogin()).ConfigureAwait(false);
        }

        private void RegisterLogin()
        {

            // The guard makes registration one-shot: once the login subscription exists, later
            // calls add no duplicate handlers.
            if(_loggedInSubscription != null)
            {
                return;
            }
            _loggedInSubscription = _messenger.AsyncSubscribeOnMainThread<LoggedIn>(StartRealityCheckAsync);

            //connectivity issue while user is already logging (connected) should not disable reality check
            _loggedOutSubscription = _messenger.SubscribeOnMainThread<LoggedOut>(StopRealityCheck);

            _connectivityChangedSubscription = _messenger.AsyncSubscribeOnMainThread<ConnectivityChanged>(ConnectivityChangedRealityCheckAsync);

            _resumeSubscription = _messenger.AsyncSubscribeOnMainThread<ResumeActivity>(ResumeRealityCheckAsync);
        }

        /// <summary>
        /// Subclasses start the timer and return whether it is now running; RealityCheckAsync
        /// stores that result in _isRunning.
        /// </summary>
        protected abstract bool InitTimer();

        /// <summary>
        /// The return value becomes _isRunning, so only a false return lets the next login or
        /// connectivity change start the timer again.
        /// </summary>
        protected abstract bool StopTimer();

        public async Task<string> GetPopupMessageAsync()
        {
            return await RealityCheckService.GetPopupMessageAsync();
        }

        public abstract Task ShowPopupAsync();

        /// <summary>
        /// The user's answer is reported to the reality check service first; only a continue answer
        /// restarts the timer, while a stop answer leaves the timer untouched.
        /// </summary>
        public async Task SetPopupResultAsync(bool @continue)
        {
            await RealityCheckService.SetPopupResultAsync(@continue);
            if (@continue)
            {
                InitTimer();
            }
        }

        private async Task StartRealityCheckAsync(LoggedIn obj)
        {
            await RealityCheckAsync();
        }

        private void StopRealityCheck(LoggedOut obj)
        {
            _isRunning = StopTimer();
        }

        private async Task ConnectivityChangedRealityCheckAsync(ConnectivityChanged obj)
        {
            await RealityCheckAsync();
        }

        private async Task ResumeRealityCheckAsync(ResumeActivity obj)
        {
            // Resuming shows the popup only while PendingRealityCheck is true; otherwise the
            // resume event is ignored.
            if(PendingRealityCheck)
            {
                await ShowPopupAsync();
            }
        }

        private async Task RealityCheckAsync()
        {
            // The user's reality check data is initialized on every login or connectivity change,
            // even when the timer is already running; in that case only the timer start is
            // skipped.
            await RealityCheckService.InitRealityCheckUserAsync();

            if (_isRunning) return;

            _isRunning = InitTimer();
        }

        /// <summary>
        /// Requests the reality check transactions after the user's last recorded movement id and
        /// login date; a missing login date becomes the default value of its type. The awaited
        /// result is not kept.
        /// </summary>
        protected async Task LoadTransactionsAsync()
        {
            // The legal service is resolved from the container at call time rather than injected
            // through the constructor.
            var legalService = Mvx.Resolve<ILegalService>();
            var userRealityCheck = RealityCheckService.GetUserRealityCheckModel();

            await
                legalService.GetRealityCheckTransactionsAsync(cancellationToken: System.Threading.CancellationToken.None,
                    lastMvtId: userRealityCheck.LastMvtId,
                    lastLoginDate: userRealityCheck.LastLoginDate.GetValueOrDefault());
        }

    }
}
