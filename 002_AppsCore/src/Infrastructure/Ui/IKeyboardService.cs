/*
 * Offers a single operation that hides the keyboard.
 */
namespace Apps.Core.Infrastructure.Ui
{
    public interface IKeyboardService
    {
        void Hide();
    }
}
