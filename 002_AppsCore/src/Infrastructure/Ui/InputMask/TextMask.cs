/*
 * A mask is a pattern string plus a map from placeholder characters to the test each input
 * character must pass, plus the separator characters that stay fixed. The static constructor
 * creates one shared French date mask with digit-only day, month and year slots.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Apps.Core.Infrastructure.Ui.InputMask
{
    public abstract class TextMask
    {
        public string Value { get; private set; }

        /// <summary>
        /// Subclasses must set both SpecialChars and Separators, because TextMaskElement reads them
        /// without null checks.
        /// </summary>
        public IDictionary<char, Func<char, bool>> SpecialChars { get; protected set; }

        public IEnumerable<char> Separators { get; protected set; }

        public static readonly FrDateMask FrDateMask;

        static TextMask()
        {
            FrDateMask = new FrDateMask();
        }

        protected TextMask(string value)
        {
            Value = value;            
        }
    }

    public class FrDateMask : TextMask
    {
        public FrDateMask()
            : base("jj/mm/aaaa")
        {
            SpecialChars = new Dictionary<char, Func<char, bool>> 
            {
                {'j', char.IsDigit},
                {'m', char.IsDigit},
                {'a', char.IsDigit}
            };

            Separators = new Collection<char> { '/' };
        }
    }
}
