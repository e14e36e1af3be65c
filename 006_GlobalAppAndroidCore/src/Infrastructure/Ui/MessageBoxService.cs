/*
 * Shows alert dialogs on the current top activity and exposes them as tasks. Every public method
 * goes through TryShowAsync, which creates a TaskCompletionSource, runs the dialog-building code
 * on the UI thread and turns any exception into a faulted task. The dialog's button handlers later
 * complete the task. CreateAlertDialogBuilder returns null when no top activity can be resolved.
 * ShowAsync and AskAsync then show nothing, and their task stays pending.
 */
using Android.App;
using Android.Content;
using Android.Text;
using Apps.Core.Infrastructure.Ui;
using AppAndroid.Core.Helpers;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Global.Core.Domains.Translations;
using Global.Core.Infrastructure.Ui;
using System;
using System.Linq;
using System.Threading.Tasks;
using Apps.Core.Log;

namespace Global.AppAndroid.Core.Infrastructure.Ui
{
    public class MessageBoxService : IMessageBoxService
    {
        private readonly ITranslationService _translationService;
        private readonly ILogger _logger;

        public MessageBoxService(ITranslationService translationService, ILogger logger)
        {
            _translationService = translationService;
            _logger = logger;
        }

        public Task ShowAsync(string title, string content, string okLabel = "OK")
        {
            // The task completes with null when OK is tapped. The ?. skips the whole builder chain
            // when the builder is null.
            return TryShowAsync<object>(tcs =>
                {
                    var builder = CreateAlertDialogBuilder(title);

                    builder
                        ?.SetMessage(content)
                        .SetPositiveButton(okLabel, (a, b) => tcs.SetResult(null))
                        .Show();
                });
        }

        public Task<bool> AskAsync(string title, string content, string okLabel = "OK", string noLabel = "NO")
        {
            return TryShowAsync<bool>(tcs =>
            {
                var builder = CreateAlertDialogBuilder(title);

                // Content is parsed as HTML here, unlike ShowAsync, which shows plain text. The
                // task completes with true for OK and false for NO.
                builder
                    ?.SetMessage(Html.FromHtml(content))
                    .SetPositiveButton(okLabel, (a, b) => tcs.SetResult(true))
                    .SetNegativeButton(noLabel, (a, b) => tcs.SetResult(false))
                    .Show();
            });
        }

        public Task ShowWithCustomButtonsAsync(string title, string content, string okLabel = "OK")
        {
            return TryShowAsync<object>(tcs =>
            {
                try
                {
                    var buttonExtractor = Mvx.Resolve<IMessageBoxButtonExtractor>();
                    // The extractor splits the content into message text and a list of buttons.
                    // Only two are taken because, besides OK, just the negative and neutral slots
                    // remain.
                    if (buttonExtractor == null) throw new Exception("boxButtonExtractor is null");

                    var extractResult = buttonExtractor.ExtractButtons(content);
                    var message = extractResult.Item1;
                    var buttons =
                        extractResult.Item2.Take(2)
                            .ToList();
                    //it is working well for question with 1 and a 2 answer presently

                    var builder = CreateAlertDialogBuilder(title)
                        .SetMessage(Html.FromHtml(message))
                        .SetPositiveButton(okLabel, (a, b) => tcs.SetResult(null));
                    if (builder == null)
                        return;

                    // The first extra button goes in the negative slot and the second in the
                    // neutral slot. Each one completes the task with null and then runs its open
                    // action.
                    if (buttons.Count > 0)
                        builder.SetNegativeButton(GetButtonTitle(buttons[0]), GetButtonOpenAction(tcs, buttons[0]));
                    if (buttons.Count > 1)
                        builder.SetNeutralButton(GetButtonTitle(buttons[1]), GetButtonOpenAction(tcs, buttons[1]));

                    builder.Show();
                }
                catch (Exception ex)
                {
                    // Faults the task directly, so a missing extractor or a failed extraction
                    // reaches the awaiting caller.
                    tcs.SetException(ex);
                }
            });
        }

        private string GetButtonTitle(MessageBoxButton button)
        {
            // This fallback text is kept when the translation lookup throws. The error is logged
            // and the dialog still opens.
            var buttonTitle = "default title";

            try
            {
                // Labels are looked up in the "global" translation section by the button's key.
                buttonTitle = _translationService.Get("global", button.LabelKey); 
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
            }

            return buttonTitle;
        }

        private static EventHandler<DialogClickEventArgs> GetButtonOpenAction(TaskCompletionSource<object> tcs,
            MessageBoxButton button)
        {
            return (a, b) =>
            {
                // The task completes before the open action runs, so an exception in that action
                // does not leave the caller waiting.
                tcs.SetResult(null);
                button.OpenAction();
            };
        }

        private AlertDialog.Builder CreateAlertDialogBuilder(string title)
        {
            AlertDialog.Builder builder;

            try
            {
                // Resolution failures are logged and turned into null, the same as a missing top
                // activity.
                var currentTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
                if (currentTopActivity == null)
                    return null;

                // Non-cancelable, so the dialog can close only through a button, and that button
                // completes the task.
                builder = new AlertDialog.Builder(currentTopActivity.Activity)
                    .SetTitle(title)
                    .SetCancelable(false);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);

                return null;
            }

            return builder;
        }

        private static Task<T> TryShowAsync<T>(Action<TaskCompletionSource<T>> executer)
        {
            var tcs = new TaskCompletionSource<T>();

            try
            {
                // Scheduling on the UI thread can itself throw; the outer catch handles that.
                UiHelper.RunOnUiThread(() =>
                {
                    try
                    {
                        executer(tcs);
                    }
                    catch (Exception ex)
                    {
                        tcs.SetException(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                tcs.SetException(ex);
            }

            // Returned at once. It completes later from a button handler, or it faults from either
            // catch.
            return tcs.Task;
        }
    }
}
