// Part of the Android host stand-in: Android.Text - character sequences, spans, Html.FromHtml (the text without
// its markup), text watchers and input types; Android.Text.Style and Android.Text.Method.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Text
{
    [Flags]
    public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4, TextVariationPassword = 128 }

    [Flags] public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18 }

    public interface ISpanned : ICharSequence
    {
        int Length();
        Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);
        int GetSpanStart(Java.Lang.Object tag);
        int GetSpanEnd(Java.Lang.Object tag);
    }

    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
    }

    public interface IEditable : ISpannable
    {
        IEditable Append(ICharSequence text);
        IEditable Replace(int st, int en, ICharSequence text);
        void Clear();
    }

    /// <summary>Text with spans (styles) over ranges of it.</summary>
    public class SpannableString : Java.Lang.Object, ISpannable
    {
        readonly string _value;
        readonly List<(Java.Lang.Object What, int Start, int End)> _spans = new List<(Java.Lang.Object, int, int)>();
        public SpannableString(string text) { _value = text ?? ""; }
        public SpannableString(ICharSequence text) : this(text?.ToString())
        {
            if (text is ISpanned spanned) foreach (var what in spanned.GetSpans(0, spanned.Length(), null)) _spans.Add((what, spanned.GetSpanStart(what), spanned.GetSpanEnd(what)));
        }
        public int Length() => ToString().Length;
        /// <summary>
        /// The flags are ignored and the range is not checked against the text, unlike Android,
        /// which throws IndexOutOfBoundsException for a range beyond the length.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { _spans.RemoveAll(s => s.What == what); _spans.Add((what, start, end)); }
        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type) =>
            _spans.Where(s => s.Start < end && s.End > start && (type == null || type.Type.IsInstanceOfType(s.What))).Select(s => s.What).ToArray();
        /// <summary>
        /// A tag that is not a span here gives 0 for its start and end, unlike Android, which gives
        /// -1.
        /// </summary>
        public int GetSpanStart(Java.Lang.Object tag) => _spans.FirstOrDefault(s => s.What == tag).Start;
        public int GetSpanEnd(Java.Lang.Object tag) => _spans.FirstOrDefault(s => s.What == tag).End;
        public override string ToString() => _value;
    }

    public static class EditableExtensions
    {
        public static IEditable Replace(this IEditable self, int st, int en, string text) => self.Replace(st, en, new Java.Lang.String(text));
    }

    public class SpannableFactory : Java.Lang.Object
    {
        public static SpannableFactory Instance { get; } = new SpannableFactory();
        public ISpannable NewSpannable(ICharSequence source) => new SpannableString(source);
    }

    public static class Html
    {
        /// <summary>
        /// The text of the HTML: tags dropped (b/strong and i/em kept as StyleSpans), br and paragraph ends as new
        /// lines, entities decoded, white space collapsed.
        /// </summary>
        public static ISpanned FromHtml(string source)
        {
            var text = new StringBuilder();
            var open = new List<(string Tag, int Start)>();
            var spans = new List<(Android.Graphics.TypefaceStyle Style, int Start, int End)>();
            foreach (Match m in Regex.Matches(source ?? "", @"<(/?)\s*([a-zA-Z0-9]+)[^>]*?(/?)>|[^<]+|<"))
            {
                if (!m.Groups[2].Success) { text.Append(Regex.Replace(WebUtility.HtmlDecode(m.Value), @"\s+", " ")); continue; }
                var tag = m.Groups[2].Value.ToLowerInvariant();
                if (tag == "br" || (m.Groups[1].Length > 0 && (tag == "p" || tag == "div" || tag == "li" || tag.StartsWith("h")))) { text.Append('\n'); continue; }
                // Only these four tags become spans in this stub; Android's Html.fromHtml also
                // makes spans for other tags, such as u and a, which are dropped here with their
                // text kept.
                var style = tag == "b" || tag == "strong" ? Android.Graphics.TypefaceStyle.Bold : tag == "i" || tag == "em" ? Android.Graphics.TypefaceStyle.Italic : (Android.Graphics.TypefaceStyle?)null;
                if (style == null || m.Groups[3].Length > 0) continue;
                if (m.Groups[1].Length == 0) open.Add((tag, text.Length));
                else
                {
                    var i = open.FindLastIndex(o => o.Tag == tag);
                    if (i >= 0) { spans.Add((style.Value, open[i].Start, text.Length)); open.RemoveAt(i); }
                }
            }
            var result = new SpannableString(text.ToString());
            foreach (var s in spans) result.SetSpan(new Android.Text.Style.StyleSpan(s.Style), s.Start, s.End, SpanTypes.ExclusiveExclusive);
            return result;
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }
}

namespace Android.Text.Style
{
    public class CharacterStyle : Java.Lang.Object { }
    public class StyleSpan : CharacterStyle
    {
        public StyleSpan(Android.Graphics.TypefaceStyle style) { Style = style; }
        public Android.Graphics.TypefaceStyle Style { get; }
    }
    public class TextAppearanceSpan : CharacterStyle
    {
        public TextAppearanceSpan(Android.Content.Context context, int appearance) { Appearance = appearance; }
        public int Appearance { get; }
    }
}

namespace Android.Text.Method
{
    /// <summary>Shows a view's text in another form (e.g. a password as dots).</summary>
    public interface ITransformationMethod : IJavaObject
    {
        ICharSequence GetTransformationFormatted(ICharSequence source, View view);
        void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect);
    }
}
