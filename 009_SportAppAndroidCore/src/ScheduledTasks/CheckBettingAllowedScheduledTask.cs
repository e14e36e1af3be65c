/*
 * Every two minutes, after an initial two-minute delay, asks the sport API whether betting is
 * allowed and raises AllowBettingResponse with the result. Init must be called to subscribe to
 * messages. A HomePauseMessage pauses the checks and a UniversePageDisplayedMessage resumes them,
 * by flipping IsMainActivityActive, which CanDoWork returns. Errors from the call go to the error
 * handler instead of reaching the scheduler thread.
 */
using System;
using System.Threading.Tasks;
using Apps.Core.Events;
using Apps.Core.Infrastructure;
using Global.Core.Domains.Auth.It;
using Java.Lang;

using Sport.Apps.Core.ScheduledTasks;
using Sport.Apps.Core.WebApi;
using Sport.Apps.Core.WorkerTasks;

using Task = System.Threading.Tasks.Task;

namespace Sport.AppAndroid.Core.ScheduledTasks
{
    public class CheckBettingAllowedScheduledTask : ScheduledTaskBase, ICheckBettingAllowedScheduledTask, IScheduledTask
    {
        private readonly ISportApiClientProxy _sportApiClientProxy;
        private readonly IMessenger _messenger;
        private readonly IErrorHandler _errorHandler;
        private readonly IItUserContext _itUserContext;

        /// <summary>
        /// Tokens for the two subscriptions made in Init, held for the task's lifetime.
        /// </summary>
        private MvvmCross.Plugins.Messenger.MvxSubscriptionToken _resumeMessage;
        private MvvmCross.Plugins.Messenger.MvxSubscriptionToken _pauseMessage;
        /// <summary>
        /// 120 * 1000 = 120000 ms, used both as the initial delay and as the period.
        /// </summary>
        private const int Interval = 120 * 1000; // Refresh each 2 minutes 
        public virtual bool IsMainActivityActive { get; private set; }
        public event EventHandler<AllowBettingUpdatedEventArgs> AllowBettingResponse;

        public CheckBettingAllowedScheduledTask(ISportApiClientProxy sportApiClientProxy, IMessenger messenger, IErrorHandler errorHandler, IItUserContext itUserContext)
            : base(Java.Util.Concurrent.TimeUnit.Milliseconds, Interval, Interval)
        {
            // Starts true, so checks run before any message has arrived.
            IsMainActivityActive = true;
            _sportApiClientProxy = sportApiClientProxy;
            _messenger = messenger;
            _errorHandler = errorHandler;
            _itUserContext = itUserContext;
        }

        public override void Init()
        {
            _resumeMessage = _messenger.AsyncSubscribe<UniversePageDisplayedMessage>(Handle);
            _pauseMessage = _messenger.AsyncSubscribe<HomePauseMessage>(Handle);
        }

        protected override bool CanDoWork()
        {
            return IsMainActivityActive;
        }

        private Task Handle(HomePauseMessage obj)
        {
            // Wrapped in a task because async subscribers must return a Task; the flag itself
            // changes instantly.
            return Task.Factory.StartNew(() =>
            {
                IsMainActivityActive = false;
            });
        }

        private Task Handle(UniversePageDisplayedMessage msg)
        {
            return Task.Factory.StartNew(() =>
            {
                IsMainActivityActive = true;
            });
        }   

        /// <summary>
        /// Being async void, this returns to the scheduler at the first await, so a slow API call
        /// does not delay the next tick and calls may overlap.
        /// </summary>
        public override async void DoWork()
        {
            try
            {
                var bettingPermissionResponse =  await _sportApiClientProxy.GetBettingAllowedAsync(System.Threading.CancellationToken.None);

                if (AllowBettingResponse != null)
                {
                    // Raised on whichever thread resumes after the await, so handlers that touch
                    // the UI must marshal to it themselves.
                    AllowBettingResponse(this, new AllowBettingUpdatedEventArgs() { BettingPermission = bettingPermissionResponse.BettingPermission });
                }
            }
            catch (System.Exception ex)
            {
                // The catch is needed because an exception escaping an async void method has no
                // caller to receive it.
                _errorHandler.Handle(ex);
            }
        }
    }
}
