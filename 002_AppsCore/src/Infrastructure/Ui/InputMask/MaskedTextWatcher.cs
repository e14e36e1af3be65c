/*
 * Reformats a masked input field after each edit and places the cursor. AfterTextChanged rebuilds
 * the text from the mask through TextMaskElement, writes it back and stores it. It then sets the
 * cursor: to the end of the mask after a paste, one step past a separator while typing, and
 * otherwise where it was.
 */
using System.Linq;

namespace Apps.Core.Infrastructure.Ui.InputMask
{
    public class MaskedTextWatcher
    {
        private readonly TextMask _mask;
        private readonly IMaskedInputField _input;
        private string _currentValue;
        private int _selectionPosition;

        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(_currentValue); }
        }

        public bool IsCopyPasteEdit { get; set; }

        public MaskedTextWatcher(TextMask mask, IMaskedInputField input)
        {
            _mask = mask;
            _input = input;
            _currentValue = string.Empty;
            input.SetPlaceHolder(mask.Value);
        }

        public void AfterTextChanged(IMaskedInputField editable)
        {
            var text = editable.TextValue;
            // Captured before the text is replaced, then clamped to the new text's length.
            _selectionPosition = _input.CursorPosition;
            var element = TextMaskElement.Create(_mask, text);
            editable.SetText(_currentValue = element.Text);
            _selectionPosition = _selectionPosition > editable.TextValue.Length ? editable.TextValue.Length : _selectionPosition;

            int cursor;
            // Example with "jj/mm/aaaa": after the second digit is typed the cursor is at index 2,
            // a '/', so it moves to 3 and the next digit goes into the month.
            if (IsCopyPasteEdit)
                cursor = _mask.Value.Length;
            else if (!_input.DeleteKeyPressed && IsSeparatorPosition())
                cursor = _selectionPosition + 1;
            else
                cursor = _selectionPosition;

            _input.SetCursor(cursor);
        }

        private bool IsSeparatorPosition()
        {
            var pattern = _mask.Value;
            if (pattern.Length <= _selectionPosition)
                return false;

            var ch = pattern[_selectionPosition];
            return _mask.Separators.Contains(ch);
        }

        public void Reset()
        {
            _currentValue = string.Empty;
            _selectionPosition = 0;
        }
    }
}
