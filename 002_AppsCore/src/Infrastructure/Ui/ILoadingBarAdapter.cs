/*
 * Shows or hides a loading bar, with no state exposed to callers.
 */
namespace Apps.Core.Infrastructure.Ui
{
    public interface ILoadingBarAdapter
    {
        void Show();
        void Hide();
    }
}
