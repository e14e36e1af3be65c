/*
 * Builds an Android text field whose edits are reshaped by a MaskedTextWatcher created from the
 * subclass's Mask. Every constructor calls Init, which creates the watcher and subscribes to
 * AfterTextChanged. Each change then goes through a guarded handler that flags a likely delete and
 * passes the field to the watcher. Gaining focus can clear the text first.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Apps.Core.Infrastructure.Ui.InputMask;

namespace AppAndroid.Core.Infrastructure.Ui.InputMask
{
    public abstract class MaskedEditText : EditText, IMaskedInputField
    {
        private MaskedTextWatcher _watcher;
        private bool _isTextChanging;

        protected MaskedEditText(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
            Init();
        }

        protected MaskedEditText(Context context) : base(context)
        {
            Init();
        }

        protected MaskedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        protected MaskedEditText(Context context, IAttributeSet attrs, int defStyleAttr) :
            base(context, attrs, defStyleAttr)
        {
            Init();
        }

        protected MaskedEditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }

        public abstract TextMask Mask { get; }

        public string TextValue => EditableText.ToString();

        public int TextLength => Length();

        public bool DeleteKeyPressed { get; set; }

        public int CursorPosition => SelectionEnd;

        public virtual bool EraseOnFocus => true;

        public void SetPlaceHolder(string value)
        {
            Hint = value;
        }

        public void SetCursor(int position)
        {
            SetSelection(position);
        }

        public void SetText(string value)
        {
            // Replaces the whole content from 0 to TextLength, which raises AfterTextChanged and
            // so runs the mask watcher.
            EditableText.Replace(0, TextLength, value);
        }

        protected void Init()
        {
            _watcher = new MaskedTextWatcher(Mask, this);
            // Removing the handler first keeps it subscribed only once, even if a subclass calls
            // Init again.
            AfterTextChanged -= MaskedEditText_AfterTextChanged;
            AfterTextChanged += MaskedEditText_AfterTextChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AfterTextChanged -= MaskedEditText_AfterTextChanged;
            }
            base.Dispose(disposing);
        }

        void MaskedEditText_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // If the watcher edits the text, the nested AfterTextChanged returns here at once
            // instead of recursing.
            if(_isTextChanging) return;
            _isTextChanging = true;
            // Text exactly one character shorter than the mask value counts as a deletion. For
            // example, with a mask length of 10, a text length of 9 sets the flag, while a length
            // of 8 leaves it unchanged.
            if (Mask.Value.Length == TextLength + 1) DeleteKeyPressed = true;
            _watcher.AfterTextChanged(this);
            // Both flags are reset after the watcher returns, so DeleteKeyPressed describes only
            // the change being handled.
            DeleteKeyPressed = false;
            _isTextChanging = false;
        }

        protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            if (gainFocus && EraseOnFocus)
            {
                // Clearing goes through SetText, so the watcher sees the empty text before the
                // base focus handling runs.
                SetText(string.Empty);
                SetCursor(0);
            }
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
        }
    }
}
