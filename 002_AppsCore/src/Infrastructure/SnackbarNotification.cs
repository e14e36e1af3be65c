/*
 * One queued snackbar entry: a message, a type, an optional button label with its callback, and a
 * timeout that can still be set after construction.
 */
using System;

namespace Apps.Core.Infrastructure
{
    public class SnackbarNotification
    {
        public string Message { get; private set; }

        public SnackbarMessageType Type { get; private set; }

        public string Button { get; private set; }

        public Action Callback { get; private set; }

        public int? PopupTimeout { get; set; }

        /// <summary>
        /// Leaves Button, Callback and PopupTimeout null.
        /// </summary>
        public SnackbarNotification(string message, SnackbarMessageType type)
        {
            Message = message;
            Type = type;
        }

        public SnackbarNotification(string message, SnackbarMessageType type, string button, Action callback, int? popupTimeout = null)
        {
            // A null timeout leaves the duration to whatever displays the notification.
            PopupTimeout = popupTimeout;
            Message = message;
            Type = type;
            Button = button;
            Callback = callback;
        }
    }
}
