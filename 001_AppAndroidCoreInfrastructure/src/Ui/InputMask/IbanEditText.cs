/*
 * A base for masked IBAN input fields, where each subclass supplies a prefix and a pattern that
 * are combined into an IbanTextMask. It turns EraseOnFocus off and, before each draw, sets the
 * Done action and the date-time input class.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views.InputMethods;
using Apps.Core.Infrastructure.Ui.InputMask;

namespace AppAndroid.Core.Infrastructure.Ui.InputMask {
    public abstract class IbanEditText : MaskedEditText {
        public IbanEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        public IbanEditText(Context context) : base(context) {
        }

        public IbanEditText(Context context, IAttributeSet attrs) : base(context, attrs) {
        }

        public IbanEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) {
        }

        public IbanEditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) {
        }

        protected abstract string Prefix { get; }
        protected abstract string Pattern { get; }

        public override bool EraseOnFocus => false;

        /// <summary>
        /// Each read builds a new IbanTextMask, so Prefix and Pattern are read again on every
        /// access.
        /// </summary>
        public override TextMask Mask => new IbanTextMask(Prefix, Pattern);

        public override bool OnPreDraw() {
            ImeOptions = ImeAction.Done;
            SetRawInputType(InputTypes.ClassDatetime);
            return base.OnPreDraw();
        }
    }
}
