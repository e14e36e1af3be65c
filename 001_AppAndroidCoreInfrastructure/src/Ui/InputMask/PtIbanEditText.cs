/*
 * Configures an IBAN input field for Portugal: it supplies the "PT" prefix and a digit-grouping
 * pattern, and builds its mask from both, with each constructor forwarding to the base view.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Apps.Core.Infrastructure.Ui.InputMask;

namespace AppAndroid.Core.Infrastructure.Ui.InputMask
{
    public class PtIbanEditText : IbanEditText
    {
        protected override String Prefix => "PT";

        /// <summary>
        /// The pattern has 23 underscore slots, two then five groups of four then one, separated by
        /// hyphens.
        /// </summary>
        protected override String Pattern => "__-____-____-____-____-____-_";

        /// <summary>
        /// Each read of this property creates a new mask object.
        /// </summary>
        public override TextMask Mask => new DigitOnlyIbanTextMask(Prefix, Pattern);

        /// <summary>
        /// The Android runtime uses this constructor when wrapping an existing Java object.
        /// </summary>
        public PtIbanEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public PtIbanEditText(Context context) : base(context)
        {
        }

        public PtIbanEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PtIbanEditText(Context context, IAttributeSet attrs, Int32 defStyleAttr) :
            base(context, attrs, defStyleAttr)
        {
        }

        public PtIbanEditText(Context context, IAttributeSet attrs, Int32 defStyleAttr, Int32 defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
        }
    }
}
