/*
 * Abstracts an input field for masking: it reads text, length and cursor, tracks a delete-key
 * flag, and sets placeholder, cursor and text.
 */
namespace Apps.Core.Infrastructure.Ui.InputMask
{
    public interface IMaskedInputField
    {
        string TextValue { get; }

        int TextLength { get; }

        bool DeleteKeyPressed { get; set; }

        int CursorPosition { get; }

        void SetPlaceHolder(string value);

        void SetCursor(int position);

        void SetText(string value);
    }
}
