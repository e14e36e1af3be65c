using Apps.Core.Infrastructure.Data;

namespace Sport.Apps.Core.Helpers
{
    public static class TranslationHelper
    {
        /// <summary>
        /// Converts a translateable string keeping \r\n into translateable string with html &lt;br/&gt; line breaks for binding to HtmlTextView
        /// </summary>
        /// <param name="text">The translateable string to convert/parse</param>
        /// <returns></returns>
        public static string ConvertToHtml(this string text)
        {
            // Carriage-return/line-feed pairs are turned into br tags so that HtmlTextView keeps
            // the line breaks.
            return HtmlHelper.ReplaceCrlfWithBr(text);
        }
    }
}
