/*
 * Base class for a platform snackbar. Subclasses implement show, dismiss and the state queries.
 * RaiseCloseEvent tells the resolved ISnackbarService to dequeue its current snackbar.
 */
using System;
using Apps.Core.Infrastructure.Ui;
using Cirrious.CrossCore;

namespace Apps.Core.Infrastructure
{
    public abstract class NativeSnackbar
    {
        public abstract void Show();
        public abstract void Dismiss();
        public abstract bool IsShown();
        public abstract int? PopupTimeout();

        public virtual event EventHandler CloseRaised;

        /// <summary>
        /// This base version only dequeues; it does not invoke CloseRaised.
        /// </summary>
        protected virtual void OnCloseRaised(EventArgs e)
        {
            var service = Mvx.Resolve<ISnackbarService>();
            service.DequeueCurrent();
        }

        public virtual void RaiseCloseEvent()
        {
            OnCloseRaised(EventArgs.Empty);
        }
    }
}
