using System.Threading.Tasks;

namespace Apps.Core.Infrastructure.Ui
{
    public interface IMessageBoxService
    {
        /// <summary>
        /// Single-button message; okLabel defaults to "OK".
        /// </summary>
        Task ShowAsync(string title, string content, string okLabel = "OK");

        /// <summary>
        /// Displays a message box asking the user a question.
        /// The first parameter is the bottom button, and has a "Yes" meaning.
        /// The second parameter corresponds to the top button, and has a "No" meaning.
        /// The value is true if the user pressed the first button (the Yes one).
        /// </summary>
        Task<bool> AskAsync(string title, string content, string okLabel = "OK", string noLabel = "NO");


        /// <summary>
        /// Same parameters as ShowAsync with custom-styled buttons.
        /// </summary>
        Task ShowWithCustomButtonsAsync(string title, string content, string okLabel = "OK");
    }
}
