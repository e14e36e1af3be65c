/*
 * Handles back navigation in a view, with a flag asking to close the current scope.
 */
namespace Apps.Core.Infrastructure.Ui
{
    public interface IBackHandlerView
    {
        void HandleBack(bool closeCurrentScope);
    }
}
