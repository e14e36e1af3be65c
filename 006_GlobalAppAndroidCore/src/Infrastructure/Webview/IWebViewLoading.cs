/*
 * Callback that a web view helper uses to report content loading.
 */
namespace Global.AppAndroid.Core.Infrastructure.Webview
{
    public interface IWebViewLoading
    {   
        void ViewContentLoading();
    }
}
