/*
 * String key-value store with get, set, remove and clear, shaped like web localStorage.
 */
namespace Apps.Core.Infrastructure.Ui
{
    public interface IWebViewLocalStorage
    {
        string GetItem(string key);

        void SetItem(string key, string value);

        void RemoveItem(string key);

        void Clear();
    }
}
