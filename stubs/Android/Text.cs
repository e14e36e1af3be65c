// Part of the Android host stand-in: Android.Text - character sequences, spans, Html.FromHtml (the text without
// its markup), text watchers and input types; Android.Text.Style and Android.Text.Method.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
        NumberFlagSigned = 4096, NumberFlagDecimal = 8192, NumberVariationPassword = 16,
        TextVariationEmailAddress = 32, TextVariationPassword = 128, TextVariationVisiblePassword = 144,
        TextFlagCapSentences = 16384, TextFlagNoSuggestions = 524288, TextFlagMultiLine = 131072, DatetimeVariationDate = 16
    }

    [Flags] public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18 }

    public enum TextUtilsTruncateAt { Start = 0, Middle = 1, End = 2, Marquee = 3 }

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
        void RemoveSpan(Java.Lang.Object what);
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
        protected string Value;
        readonly List<(Java.Lang.Object What, int Start, int End)> _spans = new List<(Java.Lang.Object, int, int)>();
        public SpannableString(string text) { Value = text ?? ""; }
        public SpannableString(ICharSequence text) : this(text?.ToString()) { }
        public int Length() => Value.Length;
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { RemoveSpan(what); _spans.Add((what, start, end)); }
        public void RemoveSpan(Java.Lang.Object what) => _spans.RemoveAll(s => s.What == what);
        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type) =>
            _spans.Where(s => s.Start < end && s.End > start && (type == null || type.Type.IsInstanceOfType(s.What))).Select(s => s.What).ToArray();
        public int GetSpanStart(Java.Lang.Object tag) => _spans.FirstOrDefault(s => s.What == tag).Start;
        public int GetSpanEnd(Java.Lang.Object tag) => _spans.FirstOrDefault(s => s.What == tag).End;
        public override string ToString() => Value;
    }

    public class SpannableStringBuilder : SpannableString, IEditable
    {
        public SpannableStringBuilder() : base("") { }
        public SpannableStringBuilder(string text) : base(text) { }
        public SpannableStringBuilder(ICharSequence text) : base(text) { }
        public IEditable Append(ICharSequence text) { Value += text?.ToString(); return this; }
        public SpannableStringBuilder Append(string text) { Value += text; return this; }
        public IEditable Replace(int st, int en, ICharSequence text) { Value = Value.Substring(0, st) + text + Value.Substring(en); return this; }
        public void Clear() => Value = "";
    }

    public class SpannableFactory : Java.Lang.Object
    {
        public static SpannableFactory Instance { get; } = new SpannableFactory();
        public ISpannable NewSpannable(ICharSequence source) => new SpannableString(source);
    }

    public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }

    public static class Html
    {
        /// <summary>The text of the HTML: tags dropped, br and paragraph ends as new lines, entities decoded.</summary>
        public static ISpanned FromHtml(string source)
        {
            var s = Regex.Replace(source ?? "", @"<\s*br\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</\s*(p|div|h\d|li)\s*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = Regex.Replace(s, @"[ \t\r\n]*\n[ \t\r\n]*", "\n");
            return new SpannableString(WebUtility.HtmlDecode(s).Trim('\n'));
        }
        public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string s) => string.IsNullOrEmpty(s);
        public static bool IsEmpty(ICharSequence s) => s == null || s.ToString().Length == 0;
    }

    public interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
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

    public interface IInputFilter : IJavaObject { ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend); }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var keep = Max - (dest.Length() - (dend - dstart));
            return keep >= end - start ? null : new Java.Lang.String(keep <= 0 ? "" : source.ToString().Substring(start, keep));
        }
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
    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Android.Graphics.Color color) { ForegroundColor = color.ToArgb(); }
        public int ForegroundColor { get; }
    }
    public class BackgroundColorSpan : CharacterStyle
    {
        public BackgroundColorSpan(Android.Graphics.Color color) { BackgroundColor = color.ToArgb(); }
        public int BackgroundColor { get; }
    }
    public class TextAppearanceSpan : CharacterStyle
    {
        public TextAppearanceSpan(Android.Content.Context context, int appearance) { Appearance = appearance; }
        public int Appearance { get; }
    }
    public class UnderlineSpan : CharacterStyle { }
    public class RelativeSizeSpan : CharacterStyle
    {
        public RelativeSizeSpan(float proportion) { SizeChange = proportion; }
        public float SizeChange { get; }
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

    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
        public ICharSequence GetTransformationFormatted(ICharSequence source, View view) => new Java.Lang.String(new string('\u2022', source?.ToString().Length ?? 0));
        public void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect) { }
    }

    public class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod();
        public ICharSequence GetTransformationFormatted(ICharSequence source, View view) => source;
        public void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect) { }
    }

    public interface IMovementMethod : IJavaObject { }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }

    public interface IKeyListener : IJavaObject { }

    public class DigitsKeyListener : Java.Lang.Object, IKeyListener
    {
        DigitsKeyListener(string accepted) { Accepted = accepted; }
        public string Accepted { get; }
        public static DigitsKeyListener GetInstance(string accepted) => new DigitsKeyListener(accepted);
    }
}
