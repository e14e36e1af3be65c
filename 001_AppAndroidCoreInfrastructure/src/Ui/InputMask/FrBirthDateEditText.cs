/*
 * A masked text field for a date of birth that gives its MaskedEditText base the French date mask
 * and, before each draw, sets the keyboard action to Done and the raw input type to the date-time
 * class. The constructors only forward to the base.
 */
using System;
using Android.Content;
using Android.Text;
using Apps.Core.Infrastructure.Ui.InputMask;
using Android.Views.InputMethods;
using Android.Runtime;
using Android.Util;

namespace AppAndroid.Core.Infrastructure.Ui.InputMask {
    /// <summary>
    /// EditText class for french date of birth with date mask
    /// </summary>
    public class FrBirthDateEditText : MaskedEditText {
        /// <summary>
        /// Used by the Xamarin.Android runtime when it wraps an existing Java instance of this
        /// view.
        /// </summary>
        public FrBirthDateEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        public FrBirthDateEditText(Context context) : base(context) {
        }

        public FrBirthDateEditText(Context context, IAttributeSet attrs) : base(context, attrs) {
        }

        public FrBirthDateEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) {
        }

        public FrBirthDateEditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) {
        }

        public override TextMask Mask => TextMask.FrDateMask;

        /// <summary>
        /// Runs on every pre-draw pass, so these keyboard settings are applied again each time, and
        /// the base result still decides whether drawing goes ahead.
        /// </summary>
        public override bool OnPreDraw() {
            ImeOptions = ImeAction.Done;
            SetRawInputType(InputTypes.ClassDatetime);
            return base.OnPreDraw();
        }
    }
}
