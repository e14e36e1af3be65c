/*
 * Opens a URL given as a string and returns a bool.
 */
namespace Global.Core.Infrastructure.Ui.Html
{
    public interface IExternalLinkService
    {
        bool Open(string url);
    }
}
