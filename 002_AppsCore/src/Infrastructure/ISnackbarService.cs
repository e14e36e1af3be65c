/*
 * Queues snackbar notifications with a type, an optional button and callback, and an optional
 * timeout; it can also clear them all, dequeue the current one or dismiss by message and type.
 */
using System;

// ReSharper disable once CheckNamespace

namespace Apps.Core.Infrastructure
{
    public interface ISnackbarService
    {
		void AddNotification(string message, SnackbarMessageType type = SnackbarMessageType.Info, string buttonLabel = "", Action callback = null,
		                     int? popupTimeout = null);

        void Clear();

        void DequeueCurrent();

        void DismissNotification(string message, SnackbarMessageType type = SnackbarMessageType.Info);
    }
}
