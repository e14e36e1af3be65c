/*
 * Queues snackbar notifications and shows them one at a time through a platform subclass.
 * AddNotification enqueues a notification unless it matches the head's message and type, then asks
 * for the head to be shown. ShowNotification does nothing while CurrentSnackbar is shown;
 * otherwise it hands the head to the abstract DisplayNotification. The head stays in the queue
 * while it is on screen. Dequeue, reached from the timeout in TryDisplaySnackbar or from a native
 * close event, dismisses the snackbar, removes the head and shows the next entry. Clear empties
 * the queue and dismisses the current snackbar.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Apps.Core.Log;
using Cirrious.CrossCore;

namespace Apps.Core.Infrastructure
{
    public abstract class SnackbarServiceBase : ISnackbarService
    {
        private IErrorHandler _errorHandler;
        /// <summary>
        /// The head is the notification on screen or about to be shown; the queue object also
        /// serves as the lock for peek-then-enqueue sequences.
        /// </summary>
        private readonly ConcurrentQueue<SnackbarNotification> _notificationsQueue;
        /// <summary>
        /// Static, so one lock is shared by every instance of every subclass.
        /// </summary>
        private static readonly object SnackLock = new object();
        
        protected SnackbarServiceBase()
        {
            _notificationsQueue = new ConcurrentQueue<SnackbarNotification>();
        }

        /// <summary>
        /// Resolved lazily from Mvx on first use.
        /// </summary>
        public IErrorHandler ErrorHandler
        {
            get
            {
                return _errorHandler ?? (_errorHandler = Mvx.Resolve<IErrorHandler>());
            }
        }

        /// <summary>
        /// DisplaySnackbar does nothing unless this is set first; the base class only reads it,
        /// dismisses it and sets it to null.
        /// </summary>
        public NativeSnackbar CurrentSnackbar;
        public abstract void DisplayNotification(string message, SnackbarMessageType type, string button, Action callback, int? popupTimeout = 10000);

        /// <summary>
        /// Acts only when the head matches both message and type, and then clears the whole queue,
        /// not just the head.
        /// </summary>
        public void DismissNotification(string message, SnackbarMessageType type = SnackbarMessageType.Info)
        {
            try
            {
                if (_notificationsQueue == null)
                    return;

                SnackbarNotification currentNotification;
                lock (_notificationsQueue)
                {
                    if (!_notificationsQueue.TryPeek(out currentNotification))
                        return;
                }

                if (message != currentNotification.Message || type != currentNotification.Type)
                    return;

                Clear();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleSafely(ex);
            }
        }

        public void AddNotification(string message, SnackbarMessageType type = SnackbarMessageType.Info, string buttonLabel = "", Action callback = null, int? popupTimeout = null)
        {
            try
            {
                if (_notificationsQueue == null)
                    return;

                SnackbarNotification currentNotification;
                lock (_notificationsQueue)
                {
                    var enqueue = false;
                    // A notification equal to the head is dropped, but one equal to a later queued
                    // entry is still added.
                    if (_notificationsQueue.TryPeek(out currentNotification))
                    {
                        if (message != currentNotification.Message || type != currentNotification.Type)
                            enqueue = true;
                    }
                    else
                    {
                        enqueue = true;
                    }

                    if (enqueue)
                        _notificationsQueue.Enqueue(new SnackbarNotification(message, type, buttonLabel, callback, popupTimeout));
                }

                // If the queue was empty before, the failed peek left currentNotification null, so
                // the head is read again to get the item just added.
                if (currentNotification == null && !_notificationsQueue.IsEmpty)
                {
                    lock (_notificationsQueue)
                    {
                        _notificationsQueue.TryPeek(out currentNotification);
                    }
                }

                // This is always the head, even when the new notification was queued behind
                // others, so it is shown with its own timeout.
                ShowNotification(currentNotification, null);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleSafely(ex);
            }
        }

        /// <summary>
        /// While a snackbar is still on screen this call is skipped; the queued head is shown later
        /// by Dequeue.
        /// </summary>
        private void ShowNotification(SnackbarNotification currentNotification, int? popupTimeout)
        {
            lock (SnackLock)
            {
                if (CurrentSnackbar != null && CurrentSnackbar.IsShown())
                    return;
            }

            // An explicit timeout argument overrides the notification's own; every caller in this
            // class passes null.
            var timeout = popupTimeout.HasValue ? popupTimeout : currentNotification.PopupTimeout;
            DisplayNotification(currentNotification.Message, currentNotification.Type, currentNotification.Button, currentNotification.Callback, timeout);
        }

        /// <summary>
        /// Drains the queue under the queue lock, then dismisses the current snackbar and sets it
        /// to null under the snackbar lock, so a later AddNotification is not blocked by IsShown.
        /// </summary>
        public void Clear()
        {
            lock (_notificationsQueue)
            {
                while (!_notificationsQueue.IsEmpty)
                {
                    SnackbarNotification item;
                    _notificationsQueue.TryDequeue(out item);
                }
            }

            lock (SnackLock)
            {
                if (CurrentSnackbar != null)
                {
                    CurrentSnackbar.Dismiss();
                } 
                CurrentSnackbar = null;
            }
        }

        protected void DisplaySnackbar()
        {
            ErrorHandler.HandleAsync(TryDisplaySnackbar);
        }

        private async Task TryDisplaySnackbar()
        {
            try
            {
                if (CurrentSnackbar != null)
                {
                    // A local copy keeps the delay and the IsShown check on this snackbar even if
                    // CurrentSnackbar changes meanwhile.
                    var snackbar = CurrentSnackbar;
                    snackbar.Show();

                    var popupTimeout = snackbar.PopupTimeout();
                    // With no timeout from the snackbar the delay is 5000 ms; zero or a negative
                    // value leaves it on screen until it is closed some other way.
                    var millisecs = popupTimeout ?? 5000;

                    if (millisecs > 0)
                    {
                        await Task.Delay(millisecs);
                        // A snackbar already closed during the delay is not dequeued again here.
                        if (snackbar.IsShown())
                            Dequeue(snackbar);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
        }

        // When Close event is raised by one of NativeSnackbar instances
        public void DequeueCurrent()
        {
            // Uses whatever CurrentSnackbar holds; if it is null, Dequeue returns without removing
            // anything.
            Dequeue(CurrentSnackbar);
        }

        public void Dequeue(NativeSnackbar snackbar)
        {
            try
            {
                if (_notificationsQueue == null)
                    return;

                if (snackbar == null)
                    return;

                DismissSnackbar(snackbar);
                snackbar = null;

                lock (_notificationsQueue)
                {
                    // remove the one at head
                    SnackbarNotification item;
                    _notificationsQueue.TryDequeue(out item);

                    // peek to determine if something is coming
                    SnackbarNotification nextNotification;
                    if (_notificationsQueue.TryPeek(out nextNotification))
                    {
                        // ShowNotification returns early if CurrentSnackbar still reports being
                        // shown, so the subclass's Dismiss must leave IsShown false for the next
                        // entry to appear.
                        ShowNotification(nextNotification, null);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleSafely(ex);
            }
        }

        /// <summary>
        /// Lets subclasses dismiss a snackbar without checking for null first.
        /// </summary>
        protected void DismissSnackbar(NativeSnackbar snackbar)
        {
            if (snackbar == null)
                return;

            snackbar.Dismiss();
        }
    }
}
