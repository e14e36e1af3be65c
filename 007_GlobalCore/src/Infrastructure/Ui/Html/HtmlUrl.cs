using System;

namespace Global.Core.Infrastructure.Ui.Html
{
    public class HtmlUrl : HtmlHyperText
    {
        public HtmlUrl(string href, string value)
            : base(href, value)
        {
        }

        public bool IsAbsolute
        {
            get
            {
                return Href != null && (Href.StartsWith("http://") || Href.StartsWith("https://"));
            }
        }
    }
}
