/*
 * Wraps a text value with value equality: two instances are equal when their strings match
 * ordinally, and two null values are equal and hash to 0. ToString returns the wrapped value
 * unchanged.
 */
using System;

namespace Global.Core.Infrastructure.Ui.Html
{
    public class HtmlText : IEquatable<HtmlText>
    {
        public HtmlText(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        public override string ToString()
        {
            return Value;
        }

        public bool Equals(HtmlText other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(Value, other.Value);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is HtmlText && Equals((HtmlText)obj);
        }

        public override int GetHashCode()
        {
            return Value != null ? Value.GetHashCode() : 0;
        }
    }
}
