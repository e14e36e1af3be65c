/*
 * Holds a masked text that starts as the pattern itself and keeps the pattern's length. Each edit
 * builds a changed raw string and runs Apply over it again. Apply fills the pattern's
 * non-separator slots from the raw string in order, skipping input characters that fail the slot's
 * test, so the separators stay in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Apps.Core.Infrastructure.Ui.InputMask
{
    public class TextMaskElement
    {
        private string _text;
        private TextMask _mask;

        public static TextMaskElement Create(TextMask mask, string text)
        {
            var result = new TextMaskElement(mask);
            result.Apply(text);
            return result;
        }

        public string Text { get { return _text; } }

        public TextMaskElement(TextMask mask)
        {
            _mask = mask;
            _text = _mask.Value;
        }

        public void Insert(int position, string text)
        {
            // Position 0, positions at or past the end, and empty text are all ignored.
            if (position > 0 && position < _text.Length && !string.IsNullOrEmpty(text))
            {
                var changedText = _text.Insert(position, text);
                Apply(changedText);
            }
        }

        public void Append(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                var pos = 0;
                var pattern = _mask.Value;
                // Finds the last index whose character differs from the pattern and keeps the text
                // up to it. Example: "12/mm/aaaa" gives pos 2, so appending "3" feeds "123" to
                // Apply, which produces "12/3m/aaaa".
                for (var i = _text.Length - 1; i >= 0 && pos <= 0; i--)
                {
                    if (_text[i] != pattern[i]) pos = i + 1;
                }

                var changedText = _text.Substring(0, pos) + text;
                Apply(changedText);
            }
        }

        public void Delete()
        {
            RemoveAt(_text.Length - 1, 1);
        }

        public void DeleteRange(int range)
        {
            // A range covering the whole text resets it to the bare pattern.
            if (range >= _text.Length)
                Clear();
            else
                RemoveAt(_text.Length - range, range);
        }

        public void Clear()
        {
            _text = _mask.Value;
        }

        public void RemoveAt(int position, int range)
        {
            // Position 0 and below do nothing.
            if (position > 0)
            {
                var changedText = _text.Remove(position, range);
                Apply(changedText);
            }
        }

        /// <summary>
        /// Maps input characters onto the current text from the start. For example, "1a2" on
        /// "jj/mm/aaaa" gives "12/mm/aaaa". Slots left over after the input runs out show their
        /// pattern character.
        /// </summary>
        private void Apply(string text)
        {
            // Null or empty input leaves the text unchanged; only Clear resets it to the pattern.
            if (!string.IsNullOrEmpty(text))
            {
                var pattern = _mask.Value;
                // The output has the current text's length, which stays the pattern's length.
                var chars = new char[_text.Length];
                var index = 0;
                for (var i = 0; i < _text.Length; i++)
                {
                    var ch = pattern[i];
                    if (index < text.Length && !_mask.Separators.Contains(ch))
                    {
                        var matched = false;
                        // Consumes input until one character passes the slot's test; rejected
                        // characters are lost, not carried over to the next slot.
                        do
                        {
                            var nch = text[index++];
                            Func<char, bool> f = null;
                            // A slot whose pattern character has no test never matches, so it
                            // keeps its pattern character after consuming the rest of the input.
                            if (_mask.SpecialChars.TryGetValue(pattern[i], out f))
                                if (matched = f(nch)) ch = nch;
                        } while (!matched && index < text.Length);
                    }
                    chars[i] = ch;
                }

                _text = new string(chars);
            }
        }
    }
}
