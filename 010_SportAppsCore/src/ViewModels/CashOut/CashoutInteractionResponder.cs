/*
 * Two dialog models carry the texts of a cash-out confirmation plus a Callback that takes the
 * user's yes/no answer, and a responder connects them to an MvvmCross interaction. When the
 * interaction is raised, the responder creates a pending task and raises ShouldAppear so a view
 * can show the dialog. It then waits until the view calls Finished(bool), raises ShouldDisappear
 * and passes that bool to the request's Callback. The view must call Finished once per
 * ShouldAppear, because _tcs holds only the latest pending request.
 */
namespace Sport.Apps.Core.ViewModels.CashOut
{
    using Cirrious.CrossCore.Core;
    using Cirrious.MvvmCross.ViewModels;

    using Sport.Apps.Core.Helpers;
    using Sport.Business.Enumerations.Translations;

    using System;
    using System.Threading.Tasks;

    public class CashoutConfirmationOk : IInteractionCallback, ICashoutDialogModel
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string Text2 { get; set; }

        public string CloseText { get; set; }

        public bool ShowSuccessMessage { get; set; }

        public CashoutConfirmationOk()
        {
            // Defaults to an already completed task, so Run can await Callback even when the
            // caller never assigns one.
            Callback = x => Task.FromResult(0);
            // The OK label is translated once here; a caller can overwrite it after construction.
            CloseText = SportTranslationKeys.BtnOk.Translate();
        }

        public Func<bool, Task> Callback { get; set; }
    }

    public class CashoutConfirmationYesNo : IInteractionCallback, ICashoutDialogModel
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string Text2 { get; set; }

        public string YesTitle { get; set; }

        public string NoTitle { get; set; }

        public string WarningText { get; set; }

        public CashoutConfirmationYesNo()
        {
            Callback = x => Task.FromResult(0);
            // Both button labels get translated defaults, which callers may replace after
            // construction.
            NoTitle = SportTranslationKeys.NoText.Translate();
            YesTitle = SportMobileTranslationKeys.Confirm.Translate();
        }

        public Func<bool, Task> Callback { get; set; }
    }

    public sealed class CashoutInteractionResponder<T> : IDisposable where T : IInteractionCallback
    {
        private IDisposable _subscription;

        public IMvxInteraction<T> Interaction
        {
            // The old subscription is disposed first, so only the latest interaction triggers Run;
            // assigning null just unsubscribes.
            set
            {
                if (_subscription != null)
                {
                    _subscription.Dispose();
                    _subscription = null;
                }

                _interactionInteraction = value;
                if (_interactionInteraction != null)
                {
                    // The token returned by WeakSubscribe is kept in _subscription; disposing it
                    // ends the subscription.
                    _subscription = _interactionInteraction.WeakSubscribe(Run);
                }
            }

            get
            {
                return _interactionInteraction;
            }
        }

        /// <summary>
        /// An async void event handler: each raised request gets a fresh pending task, waits for
        /// Finished, and only then runs the callback.
        /// </summary>
        private async void Run(object sender, MvxValueEventArgs<T> args)
        {
            bool result;
            try
            {
                // A new source per request, so Finished completes the dialog that is currently
                // shown.
                _tcs = new TaskCompletionSource<bool>();
                ShouldAppear?.Invoke(this, args.Value);
                result = await _tcs.Task;
            }
            finally
            {
                // In a finally block, so the view is told to hide the dialog even if the await
                // throws.
                ShouldDisappear?.Invoke(this, args.Value);
            }

            // The callback runs only after ShouldDisappear, so the dialog is already gone when it
            // executes.
            await args.Value.Callback(result);
        }

        public event EventHandler<T> ShouldAppear;

        public event EventHandler<T> ShouldDisappear;

        private IMvxInteraction<T> _interactionInteraction;
        private TaskCompletionSource<bool> _tcs;

        /// <summary>
        /// Precondition: call this once after ShouldAppear. Before any request _tcs is null, and a
        /// second SetResult on the same source throws InvalidOperationException.
        /// </summary>
        public void Finished(bool result)
        {
            _tcs.SetResult(result);
        }

        /// <summary>
        /// Only ends the subscription; event handlers and any pending _tcs are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (_subscription != null)
            {
                _subscription.Dispose();
                _subscription = null;
            }
        }
    }
}
