/*
 * A back-navigation query and action for a web view, plus a PageChanging notification.
 */
namespace Global.Core.Infrastructure.Ui
{
    public interface IWebView
    {
        bool CanGoBack { get; }

        void GoBack();

        void PageChanging();
    }
}
