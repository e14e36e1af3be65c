/*
 * TextView transformation that parses the text as HTML and lays a chosen text appearance style
 * over every StyleSpan the parse produces (such as from <b>), so those runs take that style.
 */
using System;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Java.Lang;

namespace Sport.AppAndroid.Core.Helpers
{
    public class HtmlHighlightTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        /// <summary>
        /// Style resource id that is applied through a TextAppearanceSpan to each styled run.
        /// </summary>
        private readonly int _highlightStyle;

        public HtmlHighlightTransformationMethod(int highlightStyle)
        {
            _highlightStyle = highlightStyle;
        }

        public ICharSequence GetTransformationFormatted(ICharSequence source, View view)
        {
            ISpanned formatedSource = Html.FromHtml(source.ToString());

            var returnText = SpannableFactory.Instance.NewSpannable(formatedSource);

            // The original StyleSpans stay in place and the new spans cover the same ranges,
            // exclusive at both ends, so text inserted at a span's edges does not take the style.
            var spanStyles = returnText.GetSpans(0, returnText.Length(), Class.FromType(typeof (StyleSpan)));
            foreach (var spanStyle in spanStyles)
            {
                returnText.SetSpan(new TextAppearanceSpan(view.Context, _highlightStyle), returnText.GetSpanStart(spanStyle), returnText.GetSpanEnd(spanStyle), SpanTypes.ExclusiveExclusive);
            }
            return returnText;

        }

        /// <summary>
        /// Focus changes need no reformatting, so nothing happens here.
        /// </summary>
        public void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
        }

    }
}
