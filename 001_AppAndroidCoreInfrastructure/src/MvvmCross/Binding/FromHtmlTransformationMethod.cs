using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Java.Lang;

namespace AppAndroid.Core.MvvmCross.Binding
{
    /// <summary>
    /// Shows a text view's text as the HTML it holds renders (tags dropped, bold and italic kept).
    /// </summary>
    public class FromHtmlTransformationMethod : Object, ITransformationMethod
    {
        public ICharSequence GetTransformationFormatted(ICharSequence source, View view)
        {
            return source == null ? null : Html.FromHtml(source.ToString());
        }

        public void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
        }
    }
}
