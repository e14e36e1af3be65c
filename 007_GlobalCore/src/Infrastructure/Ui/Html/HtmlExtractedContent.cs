/*
 * Parses an HTML fragment once with HtmlAgilityPack and splits it into the links it contains and
 * the plain text left once those links are taken out. Links must be extracted before the text,
 * because text extraction removes every anchor from the shared document. All and AllRaw join the
 * link list with either the stripped text or the untouched input.
 */
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;

namespace Global.Core.Infrastructure.Ui.Html
{
    public class HtmlExtractedContent
    {
        private const string HrefAttributeName = "href";

        public HtmlExtractedContent(string rawText)
        {
            RawHtml = new HtmlText(rawText);
            var document = new HtmlDocument();
            document.LoadHtml(rawText);

            // ToArray runs the lazy query now; left lazy, it would run after ExtractHtml had
            // removed the anchors and would find none.
            HyperTexts = ExtractLinks(document).ToArray();
            Html = ExtractHtml(document);
        }

        public HtmlText Html { get; private set; }

        public HtmlHyperText[] HyperTexts { get; private set; }

        public IEnumerable<HtmlText> All
        {
            // Union drops duplicates by the HtmlText and HtmlHyperText equality rules.
            get { return new[] {Html}.Union(HyperTexts); }
        }

        public HtmlText RawHtml { get; private set; }

        public IEnumerable<HtmlText> AllRaw
        {
            get { return new[] { RawHtml }.Union(HyperTexts); }
        }

        private HtmlText ExtractHtml(HtmlDocument document)
        {
            // The anchors are copied to a list first, so removing them does not change the
            // sequence being looped over.
            var links = document.DocumentNode.Descendants("a").ToList();
            foreach (var link in links)
            {
                link.Remove();
            }

            return new HtmlText(document.DocumentNode.InnerText);
        }

        private IEnumerable<HtmlHyperText> ExtractLinks(HtmlDocument document)
        {
            // Only anchors whose href attribute is present and not blank become links; their inner
            // text is the visible value.
            return document.DocumentNode.Descendants("a")
                .Where(link => link.Attributes.Contains(HrefAttributeName))
                .Select(link => new {link, href = link.Attributes[HrefAttributeName]})
                .Where(a => !string.IsNullOrWhiteSpace(a.href.Value))
                .Select(a => HtmlHyperText.Create(a.href.Value, a.link.InnerText));
        }
    }
}
