// Part of the Android host stand-in: Android.Content.Res - the app's resources.
//
// Resource ids are the ints of the generated `Resource` classes (any loaded class named Resource with nested
// classes String, Layout, Id, Color, Dimension, Drawable...; the library copies carry the same values). The
// table maps each id to (kind, name) by reflection over the loaded assemblies. Values are read from Android
// resource files in Resources.Folder (default: AppContext.BaseDirectory/Resources): values/*.xml (string, color,
// dimen, integer, bool, string-array, integer-array, item) and layout/NAME.xml (read by LayoutInflater).
// Device-facing lookups: Resources.GetIdentifier(name, "id", null) and Resources.GetResourceEntryName(id).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    static class ResourceTable
    {
        static readonly Dictionary<int, (string Kind, string Name)> ById = new Dictionary<int, (string, string)>();
        static readonly Dictionary<(string Kind, string Name), int> ByName = new Dictionary<(string, string), int>();
        static readonly HashSet<Assembly> Scanned = new HashSet<Assembly>();

        static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>
        {
            ["Animation"] = "anim", ["Animator"] = "animator", ["Array"] = "array", ["Attribute"] = "attr", ["Boolean"] = "bool",
            ["Color"] = "color", ["Dimension"] = "dimen", ["Drawable"] = "drawable", ["Id"] = "id", ["Integer"] = "integer",
            ["Layout"] = "layout", ["Menu"] = "menu", ["Mipmap"] = "mipmap", ["Plurals"] = "plurals", ["Raw"] = "raw",
            ["String"] = "string", ["Style"] = "style", ["Xml"] = "xml"
        };

        static void Scan()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!Scanned.Add(assembly) || assembly.IsDynamic) continue;
                Type[] types;
                try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var resource in types.Where(t => t.Name == "Resource" && t.IsClass && !t.IsNested))
                    foreach (var nested in resource.GetNestedTypes())
                    {
                        if (!Kinds.TryGetValue(nested.Name, out var kind)) continue;
                        foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                        {
                            int id;
                            try { id = (int)field.GetValue(null); } catch { continue; }
                            if (!ById.ContainsKey(id)) ById[id] = (kind, field.Name);
                            if (!ByName.ContainsKey((kind, field.Name))) ByName[(kind, field.Name)] = id;
                        }
                    }
            }
        }

        public static bool TryGet(int id, out (string Kind, string Name) entry)
        {
            lock (ById)
            {
                if (ById.TryGetValue(id, out entry)) return true;
                Scan();
                return ById.TryGetValue(id, out entry);
            }
        }

        public static int Find(string kind, string name)
        {
            lock (ById)
            {
                if (ByName.TryGetValue((kind, name), out var id)) return id;
                Scan();
                return ByName.TryGetValue((kind, name), out id) ? id : 0;
            }
        }
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();
        static string _folder;
        Dictionary<(string Kind, string Name), XElement> _values;

        /// <summary>The folder that holds values/ and layout/. Set by the device before the app starts (values are read again).</summary>
        public static string Folder
        {
            get => _folder ?? System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
            set { _folder = value; Instance._values = null; }
        }

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
        public Configuration Configuration { get; } = new Configuration();

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }

        Dictionary<(string, string), XElement> Values
        {
            get
            {
                if (_values != null) return _values;
                var values = new Dictionary<(string, string), XElement>();
                var dir = System.IO.Path.Combine(Folder, "values");
                if (Directory.Exists(dir))
                    foreach (var file in Directory.GetFiles(dir, "*.xml").OrderBy(f => f))
                        foreach (var e in XDocument.Load(file).Root.Elements())
                        {
                            var kind = e.Name.LocalName == "item" ? (string)e.Attribute("type") : e.Name.LocalName.Replace("string-array", "array").Replace("integer-array", "array");
                            var name = ((string)e.Attribute("name"))?.Replace('.', '_');
                            if (kind != null && name != null) values[(kind, name)] = e;
                        }
                return _values = values;
            }
        }

        internal (string Kind, string Name) Entry(int id)
        {
            if (!ResourceTable.TryGet(id, out var entry)) throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            return entry;
        }

        XElement Value(int id)
        {
            var (kind, name) = Entry(id);
            if (Values.TryGetValue((kind, name), out var e)) return e;
            throw new NotFoundException(kind + "/" + name + " is in no file of " + System.IO.Path.Combine(Folder, "values"));
        }

        /// <summary>Follows @kind/name references to the plain value (a string's text as GetString gives it).</summary>
        internal string Resolve(string raw, int depth = 0)
        {
            var m = raw == null ? null : Regex.Match(raw.Trim(), @"^@(?:\+?android:)?(\w+)/(\w[\w.]*)$");
            if (m == null || !m.Success || depth > 8) return raw;
            if (!Values.TryGetValue((m.Groups[1].Value, m.Groups[2].Value.Replace('.', '_')), out var e)) return raw;
            return m.Groups[1].Value == "string" ? Text(e.Value, depth + 1) : Resolve(e.Value, depth + 1);
        }

        /// <summary>A string resource's text: a reference followed, else quotes and escapes undone and white space collapsed.</summary>
        string Text(string raw, int depth = 0)
        {
            if (raw.Trim().StartsWith("@")) return Resolve(raw, depth);
            var s = raw.Trim();
            s = s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : Regex.Replace(s, @"\s+", " ");
            return Regex.Replace(s, @"\\(.)", x => x.Groups[1].Value == "n" ? "\n" : x.Groups[1].Value == "t" ? "\t" : x.Groups[1].Value);
        }

        /// <summary>The id that a reference such as @string/name or @+id/name stands for; 0 when none.</summary>
        internal static int IdOf(string reference)
        {
            var m = reference == null ? null : Regex.Match(reference.Trim(), @"^@\+?(\w+)/(\w[\w.]*)$");
            return m != null && m.Success ? ResourceTable.Find(m.Groups[1].Value, m.Groups[2].Value.Replace('.', '_')) : 0;
        }

        public string GetString(int id) => Text(Value(id).Value);
        public string[] GetStringArray(int id) => Value(id).Elements("item").Select(i => Text(i.Value)).ToArray();
        public int GetInteger(int id) => int.Parse(Resolve(Value(id).Value).Trim(), CultureInfo.InvariantCulture);
        public bool GetBoolean(int id) => bool.Parse(Resolve(Value(id).Value).Trim());
        public Color GetColor(int id) => new Color(ParseColor(Resolve(Value(id).Value)));
        public float GetDimension(int id) => ParseDimension(Resolve(Value(id).Value));
        /// <summary>
        /// Math.Round rounds halves to even, so 2.5 gives 2 and 0.3 gives 0; Android's
        /// getDimensionPixelSize rounds halves up (2.5 gives 3) and gives at least one pixel for
        /// any non-zero value.
        /// </summary>
        public int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));

        /// <summary>Missing art is a blank placeholder; a colour resource gives a ColorDrawable.</summary>
        public Drawable GetDrawable(int id)
        {
            var (kind, name) = Entry(id);
            if (kind == "color" && Values.TryGetValue((kind, name), out var c)) return new ColorDrawable(new Color(ParseColor(Resolve(c.Value))));
            var file = System.IO.Path.Combine(Folder, "drawable", name + ".xml");
            if (File.Exists(file) && XDocument.Load(file).Root.Name.LocalName == "animation-list") return new AnimationDrawable { ResourceName = name };
            // Every drawable that is neither a colour nor an animation-list file becomes a blank
            // 1x1 bitmap in this stub, even when its image file exists; Android decodes the image
            // file instead.
            return new BitmapDrawable(this, Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888)) { ResourceName = name };
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // The package, whether written before the colon or passed as defPackage, is ignored in
            // this stub, so the id comes from any loaded Resource class; Android looks the name up
            // in that package's resources only.
            var m = Regex.Match(name, @"^(?:[\w.]+:)?(?:(\w+)/)?(\w+)$");
            return m.Success ? ResourceTable.Find(m.Groups[1].Success ? m.Groups[1].Value : defType, m.Groups[2].Value) : 0;
        }
        public string GetResourceEntryName(int id) => Entry(id).Name;

        /// <summary>The root element of a layout id's file, Resources/layout/NAME.xml.</summary>
        internal XElement GetLayout(int id)
        {
            var (kind, name) = Entry(id);
            var file = System.IO.Path.Combine(Folder, "layout", name + ".xml");
            if (kind != "layout" || !File.Exists(file)) throw new NotFoundException("layout/" + name + ".xml is not in " + Folder);
            return XDocument.Load(file).Root;
        }

        internal static int ParseColor(string s)
        {
            s = s.Trim();
            if (!s.StartsWith("#")) return Color.ParseColor(s).ToArgb();
            var hex = s.Substring(1);
            if (hex.Length == 3 || hex.Length == 4) hex = string.Concat(hex.Select(ch => new string(ch, 2)));
            var v = uint.Parse(hex, NumberStyles.HexNumber);
            return (int)(hex.Length == 6 ? 0xFF000000 | v : v);
        }

        internal float ParseDimension(string s)
        {
            var m = Regex.Match(s.Trim(), @"^(-?[\d.]+)\s*(dp|dip|sp|px)?$");
            if (!m.Success) throw new NotFoundException("Not a dimension: " + s);
            var v = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            var unit = m.Groups[2].Value;
            // Only px, dp, dip and sp are read here; the pt, in and mm units, which Android also
            // reads, throw NotFoundException in this stub.
            return unit == "dp" || unit == "dip" ? v * DisplayMetrics.Density : unit == "sp" ? v * DisplayMetrics.ScaledDensity : v;
        }

    }

    /// <summary>The values of a view's XML attributes for a styleable's attribute ids.</summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly Resources _res;
        readonly string[] _values;

        internal TypedArray(Resources res, IAttributeSet set, int[] attrs)
        {
            _res = res;
            // Each attribute is read from the XML set alone, by its name with no namespace;
            // Android's obtainStyledAttributes also falls back to the view's style and the theme,
            // which this stub never does.
            _values = (attrs ?? new int[0]).Select(a => ResourceTable.TryGet(a, out var e) && set != null ? set.GetAttributeValue(null, e.Name) : null).ToArray();
        }

        string Raw(int index) => index >= 0 && index < _values.Length ? _values[index] : null;
        public int Length() => _values.Length;
        /// <summary>How many of the attributes have a value; GetIndex(i) gives the index of the i-th one.</summary>
        public int IndexCount => _values.Count(v => v != null);
        public int GetIndex(int at) => Enumerable.Range(0, _values.Length).Where(i => _values[i] != null).ElementAt(at);
        public bool HasValue(int index) => Raw(index) != null;
        public string GetString(int index) { var v = Raw(index); return v == null ? null : _res.Resolve(v); }
        public bool GetBoolean(int index, bool defValue) => bool.TryParse(GetString(index), out var b) ? b : defValue;
        public int GetInt(int index, int defValue) => int.TryParse(GetString(index), out var i) ? i : defValue;
        public int GetInteger(int index, int defValue) => GetInt(index, defValue);
        public float GetFloat(int index, float defValue) => float.TryParse(GetString(index), NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defValue;
        public int GetColor(int index, int defValue) { var v = GetString(index); return v == null ? defValue : Resources.ParseColor(v); }
        public float GetDimension(int index, float defValue) { var v = GetString(index); return v == null ? defValue : _res.ParseDimension(v); }
        public int GetDimensionPixelSize(int index, int defValue) => (int)Math.Round(GetDimension(index, defValue));
        /// <summary>
        /// Does nothing in this stub; Android's recycle hands the array back for reuse and throws
        /// if it is called a second time.
        /// </summary>
        public void Recycle() { }
    }
}
