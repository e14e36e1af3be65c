using System.Collections.Generic;

namespace Apps.Core.Infrastructure
{
    /// <summary>
    /// A link that opened the app: the page (host of the link, e.g. "competition") and the path
    /// after it (e.g. "/42").
    /// </summary>
    public class DeepLink
    {
        public string Page { get; set; }

        public string Path { get; set; }

        public IList<string> Segments { get; set; }
    }
}
