/*
 * An EditText that scrolls an assigned ScrollView toward itself when it gains focus, and hides the
 * soft keyboard when the Go action is pressed.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Global.AppAndroid.Core.Infrastructure.Ui
{
    public class ExtendedEditText : EditText
    {
        /// <summary>
        /// Must be assigned before the field can gain focus, because ExtendedFocusChange calls it
        /// without a null check.
        /// </summary>
        public ScrollView ScrollView;

        public ExtendedEditText(Context context) : base(context)
        {
        }

        public ExtendedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ExtendedEditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
            ExtendedFocusChange();
        }

        /// <summary>
        /// Runs after the base focus handling on both gain and loss, but acts only while HasFocus
        /// is true; being virtual, subclasses can replace the reaction.
        /// </summary>
        public virtual void ExtendedFocusChange()
        {
            if (HasFocus)
                ScrollView.SmoothScrollTo(Left, Bottom + 20); 
        }

        public override void OnEditorAction(ImeAction actionCode)
        {
            if (actionCode == ImeAction.Go && Context != null)
            {
                // The Context check above guards this lookup, and the base handler still processes
                // the action after the keyboard is hidden.
                var inputManager = (InputMethodManager) Context.GetSystemService(Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(WindowToken, HideSoftInputFlags.None);
            }

            base.OnEditorAction(actionCode);
        }
    }
}
