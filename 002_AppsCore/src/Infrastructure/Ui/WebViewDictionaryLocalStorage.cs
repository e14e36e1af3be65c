/*
 * Implements the web view local storage interface on an in-memory dictionary, so items last only
 * as long as this object and are not shared between instances.
 */
using System.Collections.Generic;
using Cirrious.CrossCore;

namespace Apps.Core.Infrastructure.Ui
{
    public class WebViewDictionaryLocalStorage : IWebViewLocalStorage
    {
        private readonly Dictionary<string, string> _dictionary = new Dictionary<string, string>();

        public string GetItem(string key)
        {
            string value;
            // A missing key gives null rather than an exception; a null key throws from the
            // dictionary.
            return !_dictionary.TryGetValue(key, out value) ? null : value;
        }

        public void SetItem(string key, string value)
        {
            _dictionary[key] = value;
        }

        public void RemoveItem(string key)
        {
            _dictionary.Remove(key);
        }

        public void Clear()
        {
            _dictionary.Clear();
        }
    }
}
