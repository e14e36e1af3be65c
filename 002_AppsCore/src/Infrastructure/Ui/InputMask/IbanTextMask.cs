/*
 * Input masks for IBAN entry. Each underscore in the pattern accepts one letter or digit, and
 * hyphens are fixed separators. The default pattern has 23 input slots: a group of two, five
 * groups of four, then one. The digit-only subclass narrows the slots to digits by replacing
 * SpecialChars after the base constructor has run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Apps.Core.Infrastructure.Ui.InputMask
{
    public class IbanTextMask : TextMask
    {
        private string _prefix;

        public IbanTextMask(string prefix, string pattern)
            : base(pattern)
        {
            _prefix = prefix;
            SpecialChars = new Dictionary<char, Func<char, bool>>
            {
                {'_', char.IsLetterOrDigit},
            };

            Separators = new Collection<char> { '-' };
        }

        public IbanTextMask(string prefix)
            : this(prefix, Pattern.PT)
        {
        }

        public static class Pattern
        {
            public const string PT = "__-____-____-____-____-____-_";
        }
    }

    public class DigitOnlyIbanTextMask : IbanTextMask
    {
        public DigitOnlyIbanTextMask(string prefix, string pattern)
            : base(prefix, pattern)
        {
            SpecialChars = new Dictionary<char, Func<char, bool>>
            {
                {'_', char.IsDigit},
            };
        }
    }
}
