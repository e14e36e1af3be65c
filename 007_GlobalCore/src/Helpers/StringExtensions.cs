using System.Net;
using System.Text.RegularExpressions;

namespace Global.Core.Helpers
{
    public static class StringExtensions
    {
        private static readonly Regex LineBreak = new Regex(@"<br\s*/?>", RegexOptions.IgnoreCase);
        private static readonly Regex Tag = new Regex("<[^>]*>");
        private static readonly Regex Placeholder = new Regex(@"\{(\d+)\}");

        /// <summary>
        /// Plain text of a translated HTML text: line breaks become new lines, other tags go and
        /// entities are decoded.
        /// </summary>
        public static string StripTags(this string html)
        {
            if (string.IsNullOrEmpty(html))
                return html;

            return WebUtility.HtmlDecode(Tag.Replace(LineBreak.Replace(html, "\n"), string.Empty));
        }

        /// <summary>
        /// Puts the values in the {0}, {1}... places of a translated text. Places with no value
        /// and other braces are left as they are.
        /// </summary>
        public static string Populate(this string text, params object[] values)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            return Placeholder.Replace(text, m =>
            {
                var index = int.Parse(m.Groups[1].Value);
                return index < values.Length ? string.Concat(values[index]) : m.Value;
            });
        }
    }
}
