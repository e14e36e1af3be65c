/*
 * Parses a mailto href into an address, a subject and a body. The href is split on '?'. The first
 * part loses its "mailto:" prefix to give the address, and a second part is read as '&'-separated
 * key=value pairs, of which only subject and body are kept. Any property not found stays null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Global.Core.Infrastructure.Ui.Html
{
    public class HtmlMailTo : HtmlHyperText
    {
        public HtmlMailTo(string href, string value)
            : base(href, value)
        {
            var segments = Split(href);

            // segments is null only for a blank href; otherwise Split always returns at least one
            // element.
            if (segments != null && segments.Any())
            {
                Email = ExtractEmail(segments[0]);

                if (segments.Length == 2 && !string.IsNullOrWhiteSpace(segments[1]))
                {
                    var parameters = ExtractParameters(segments[1]);
                    Subject = ExtractParameter(parameters, "subject");
                    Body = ExtractParameter(parameters, "body");
                }
            }
        }

        public string Email { get; private set; }
        public string Subject { get; private set; }
        public string Body { get; private set; }

        private string ExtractEmail(string href)
        {
            // Relies on the segment starting with "mailto:", which the factory in HtmlHyperText
            // checks before building this type; the first seven characters are dropped.
            return href.Substring("mailto:".Length).Trim();
        }

        private Dictionary<string, string> ExtractParameters(string rawParameters)
        {
            // Pairs with no '=' or a blank side are dropped. Keys are lower-cased, so "Subject"
            // matches. For a repeated key the first value is kept.
            return rawParameters
                .Split('&')
                .Select(x => x.Split(new[] { '=' }, 2))
                .Where(x => x.Length == 2 && x.All(i => !string.IsNullOrWhiteSpace(i)))
                .GroupBy(x => x[0].Trim().ToLower())
                .ToDictionary(g => g.Key, g => Uri.UnescapeDataString(g.First()[1].Trim()));
        }

        private string ExtractParameter(Dictionary<string, string> parameters, string parameterName)
        {
            string value;
            // A missing key leaves value null, and that null is returned.
            parameters.TryGetValue(parameterName, out value);
            return value;
        }

        private string[] Split(string href)
        {
            return string.IsNullOrWhiteSpace(href)
                ? null
                : href
                    .Split('?')
                    .Select(x => x.Trim())
                    .ToArray();
        }
    }
}
