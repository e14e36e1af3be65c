/*
 * Base type for a link that stores the href alongside the visible text and picks a concrete
 * subclass from the href. Equality and hashing use both href and text, so two links with the same
 * text but different targets count as different.
 */
using System;

namespace Global.Core.Infrastructure.Ui.Html
{
    public abstract class HtmlHyperText : HtmlText, IEquatable<HtmlHyperText>
    {
        public static HtmlHyperText Create(string href, string value = null)
        {
            HtmlHyperText hyperText;
            // The prefix test is case-sensitive: "mailto:x" yields an HtmlMailTo, while any other
            // href, "MAILTO:x" included, yields an HtmlUrl.
            if (!href.StartsWith("mailto:"))
                hyperText = new HtmlUrl(href, value);
            else
                hyperText = new HtmlMailTo(href, value);
            return hyperText;
        }

        protected HtmlHyperText(string href, string value)
            : base(value)
        {
            Href = href;
        }

        public string Href { get; private set; }

        public bool Equals(HtmlHyperText other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(Href, other.Href) && string.Equals(Value, other.Value);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is HtmlHyperText && Equals((HtmlHyperText)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines both hashes with the multiplier 397, a null part counting as 0;
                // unchecked lets the product wrap instead of throwing.
                return ((Href != null ? Href.GetHashCode() : 0) * 397) ^ (Value != null ? Value.GetHashCode() : 0);
            }
        }
    }
}
