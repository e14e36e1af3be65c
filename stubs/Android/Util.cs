// Part of the Android host stand-in: Android.Util - the attribute set of an inflated view (kept for the binding
// layer, which reads local:MvxBind and local:MvxItemTemplate from it), the log (written to standard error),
// display metrics and TypedValue.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        /// <summary>The value of an attribute by local name; a null namespace matches any namespace.</summary>
        string GetAttributeValue(string namespaceUri, string name);
        int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);
        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);
        int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);
    }

    /// <summary>The attributes of one layout element, by namespace and name, in file order.</summary>
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
        readonly List<XAttribute> _attributes;

        public XmlAttributeSet(XElement element)
        {
            Element = element;
            _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
        }

        /// <summary>The layout element these attributes come from.</summary>
        public XElement Element { get; }
        public int AttributeCount => _attributes.Count;
        public string GetAttributeName(int index) => _attributes[index].Name.LocalName;
        public string GetAttributeValue(int index) => _attributes[index].Value;

        public string GetAttributeValue(string namespaceUri, string name) =>
            _attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri))?.Value;

        public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue)
        {
            var id = global::Android.Content.Res.Resources.IdOf(GetAttributeValue(namespaceUri, attribute));
            return id == 0 ? defaultValue : id;
        }

        public bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue) =>
            bool.TryParse(GetAttributeValue(namespaceUri, attribute), out var b) ? b : defaultValue;

        public int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue) =>
            int.TryParse(GetAttributeValue(namespaceUri, attribute), out var i) ? i : defaultValue;
    }

    public static class Log
    {
        static int Write(string level, string tag, string msg) { Console.Error.WriteLine(level + "/" + tag + ": " + msg); return 0; }
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Error(string tag, string msg) => Write("E", tag, msg);
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1f;
        public float ScaledDensity { get; set; } = 1f;
        public int WidthPixels { get; set; } = 480;
        public int HeightPixels { get; set; } = 800;
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

    public class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) =>
            unit == ComplexUnitType.Dip ? value * metrics.Density : unit == ComplexUnitType.Sp ? value * metrics.ScaledDensity : value;
    }
}
