// Stands in for android.content.res.Resources: the app's own resource files under TalteTor/Resources,
// found by name through the app's Resource class (read by reflection), values chosen by the locale of the
// configuration (values/, values-<language>/). A resource with no file or value throws NotFoundException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }

        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        static Type resourceClass;
        static string appFolder;
        static Dictionary<int, (string Type, string Name)> names;
        static Dictionary<(string Type, string Name), int> ids;
        static int nextId = 0x7f7f0000;

        /// <summary>The app's Resource class; found among the loaded assemblies unless the host sets it.</summary>
        public static Type ResourceClass
        {
            get => resourceClass ??= AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .Select(a => a.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null))
                .FirstOrDefault(t => t != null) ?? throw new InvalidOperationException("No Resource class is loaded");
            set
            {
                resourceClass = value;
                names = null;
            }
        }

        /// <summary>The app's folder holding Resources/ and Assets/; by default the TalteTor folder found above the running program.</summary>
        public static string AppFolder
        {
            get
            {
                if (appFolder != null)
                    return appFolder;
                for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                    if (Directory.Exists(Path.Combine(dir.FullName, "TalteTor", "Resources")))
                        return appFolder = Path.Combine(dir.FullName, "TalteTor");
                throw new DirectoryNotFoundException("No TalteTor/Resources folder above " + AppContext.BaseDirectory);
            }
            set => appFolder = value;
        }

        /// <summary>
        /// Android's system resources hold only the framework's resources, but this object reads
        /// the app's own files with a default configuration.
        /// </summary>
        public static Resources System { get; } = new Resources(new Configuration());

        internal Resources(Configuration configuration)
        {
            Configuration = configuration;
        }

        public Configuration Configuration { get; private set; }

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        /// <summary>
        /// The metrics argument is ignored and DisplayMetrics keeps its values, whereas Android
        /// applies the given metrics.
        /// </summary>
        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            Configuration = config;
            values = null;
        }

        static void LoadNames()
        {
            if (names != null)
                return;
            var byId = new Dictionary<int, (string, string)>();
            var byName = new Dictionary<(string, string), int>();
            foreach (var nested in ResourceClass.GetNestedTypes())
            {
                string type = nested.Name switch
                {
                    "Attribute" => "attr",
                    "Dimension" => "dimen",
                    "Boolean" => "bool",
                    "Animation" => "anim",
                    _ => nested.Name.ToLowerInvariant(),
                };
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    int id = (int)field.GetValue(null);
                    byId[id] = (type, field.Name);
                    byName[(type, field.Name)] = id;
                }
            }
            ids = byName;
            names = byId;
        }

        internal static (string Type, string Name) GetName(int id)
        {
            LoadNames();
            return names.TryGetValue(id, out var name) ? name : throw new NotFoundException($"Resource ID #0x{id:x}");
        }

        /// <summary>The id of a reference such as "@string/x" or "@+id/x"; a new id is made for an "@+id" the Resource class lacks.</summary>
        internal static int GetIdentifier(string reference)
        {
            LoadNames();
            var parts = reference.TrimStart('@', '+').Split('/');
            string type = parts[0], name = parts[1].Replace('.', '_');
            if (ids.TryGetValue((type, name), out var id))
                return id;
            if (type != "id" || !reference.StartsWith("@+"))
                throw new NotFoundException("Resource " + reference);
            lock (names)
            {
                id = nextId++;
                ids[(type, name)] = id;
                names[id] = (type, name);
            }
            return id;
        }

        IEnumerable<string> Folders(string type)
        {
            var root = Path.Combine(AppFolder, "Resources");
            if (!Directory.Exists(root))
                return Enumerable.Empty<string>();
            // Only the language qualifier is compared with the configuration. Density, API level
            // and other qualifiers are not matched against the device, so every such folder ranks
            // above the default one, unlike Android's best-match choice.
            string language = Configuration.Locale?.Language;
            var folders = Directory.GetDirectories(root).Select(Path.GetFileName)
                .Where(f => f == type || f.StartsWith(type + "-")).ToList();
            // Language folders first, then the others (density and the like), then the default one.
            return folders.Where(f => language != null && f.Split('-').Contains(language))
                .Concat(folders.Where(f => f != type && !f.Split('-').Skip(1).Any(q => q.Length == 2 && q != language && char.IsLower(q[0]))))
                .Concat(folders.Where(f => f == type))
                .Distinct()
                .Select(f => Path.Combine(root, f));
        }

        /// <summary>The file of a file resource (layout, menu, drawable, mipmap, raw, xml).</summary>
        internal string GetFile(int id)
        {
            var (type, name) = GetName(id);
            foreach (var folder in Folders(type))
            {
                var file = Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileName(f).Split('.')[0] == name);
                if (file != null)
                    return file;
            }
            throw new NotFoundException($"File res/{type}/{name} for resource ID #0x{id:x}");
        }

        internal XElement GetXml(int id) => XDocument.Load(GetFile(id)).Root;

        Dictionary<(string, string), XElement> values;

        /// <summary>The value element of a resource, from the first folder (by locale) that has it.</summary>
        internal XElement GetValue(int id)
        {
            var (type, name) = GetName(id);
            return GetValue(type, name) ?? throw new NotFoundException($"Value {type}/{name} for resource ID #0x{id:x}");
        }

        XElement GetValue(string type, string name)
        {
            if (values == null)
            {
                var map = new Dictionary<(string, string), XElement>();
                foreach (var folder in Folders("values").Reverse())
                    foreach (var file in Directory.GetFiles(folder, "*.xml"))
                        foreach (var element in XDocument.Load(file).Root.Elements())
                        {
                            string kind = element.Name.LocalName switch
                            {
                                "item" => (string)element.Attribute("type"),
                                "string-array" or "integer-array" => "array",
                                "declare-styleable" => "styleable",
                                var other => other,
                            };
                            map[(kind, ((string)element.Attribute("name"))?.Replace('.', '_'))] = element;
                        }
                values = map;
            }
            return values.TryGetValue((type, name), out var value) ? value : null;
        }

        /// <summary>A value's text with "@type/name" references followed and Android's string escapes undone.</summary>
        internal string Resolve(string text)
        {
            if (text != null && text.StartsWith("@") && text.Contains('/') && !text.StartsWith("@+"))
            {
                var parts = text.TrimStart('@').Split('/');
                var element = GetValue(parts[0], parts[1].Replace('.', '_')) ?? throw new NotFoundException("Resource " + text);
                return Resolve(element.Value);
            }
            return text;
        }

        static string Unescape(string text)
        {
            text = text.Trim();
            if (text.Length >= 2 && text[0] == '"' && text[^1] == '"')
                text = text.Substring(1, text.Length - 2);
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    char c = text[++i];
                    sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                }
                else
                    sb.Append(text[i]);
            }
            return sb.ToString();
        }

        public string GetString(int id) => Unescape(Resolve(GetValue(id).Value));

        /// <summary>The address of the link (a) in a string, or null.</summary>
        internal string GetLink(int id) => (string)GetValue(id).Descendants("a").FirstOrDefault()?.Attribute("href");

        public string GetString(int id, params Java.Lang.Object[] formatArgs) => Java.Lang.String.Format(GetString(id), formatArgs);

        public string[] GetStringArray(int id) => GetValue(id).Elements("item").Select(e => Unescape(Resolve(e.Value))).ToArray();

        public int[] GetIntArray(int id) => GetValue(id).Elements("item").Select(e => int.Parse(Resolve(e.Value).Trim())).ToArray();

        /// <summary>A colour value as ARGB ("#RGB", "#ARGB", "#RRGGBB" or "#AARRGGBB").</summary>
        internal int GetColorValue(int id) => ParseColor(Resolve(GetValue(id).Value).Trim());

        internal static int ParseColor(string text)
        {
            var hex = text.TrimStart('#');
            if (hex.Length <= 4)
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            if (hex.Length == 6)
                hex = "ff" + hex;
            return unchecked((int)Convert.ToUInt32(hex, 16));
        }

        /// <summary>A dimension in pixels ("12dp", "14sp", "3px").</summary>
        public float GetDimension(int id) => ParseDimension(Resolve(GetValue(id).Value), DisplayMetrics);

        /// <summary>
        /// Math.Round rounds halves to even (2.5 gives 2), and a size under half a pixel gives 0.
        /// Android rounds halves up and makes any non-zero size at least one pixel.
        /// </summary>
        public int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));

        /// <summary>
        /// Units other than dp, dip and sp, such as pt, in and mm, are taken as plain pixels here,
        /// whereas Android scales them by the display's xdpi.
        /// </summary>
        internal static float ParseDimension(string text, DisplayMetrics metrics)
        {
            text = text.Trim();
            int unit = text.Length;
            while (unit > 0 && char.IsLetter(text[unit - 1]))
                unit--;
            float number = float.Parse(text.Substring(0, unit), global::System.Globalization.CultureInfo.InvariantCulture);
            return text.Substring(unit) switch
            {
                "dp" or "dip" => number * metrics.Density,
                "sp" => number * metrics.ScaledDensity,
                _ => number,
            };
        }

        public Stream OpenRawResource(int id) => File.OpenRead(GetFile(id));

        /// <summary>A drawable or mipmap resource, made from its file.</summary>
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => Android.Graphics.Drawables.Drawable.CreateFromFile(this, GetFile(id));
    }

    public class Configuration : Java.Lang.Object
    {
        public Configuration() { }

        public Configuration(Configuration other)
        {
            Locale = other.Locale;
        }

        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;

        public Android.OS.LocaleList Locales => new Android.OS.LocaleList(Locale);

        public void SetLocale(Java.Util.Locale locale) => Locale = locale;
    }

    public enum Access
    {
        Unknown = 0,
        Random = 1,
        Streaming = 2,
    }

    /// <summary>Stands in for android.content.res.AssetManager: files under TalteTor/Assets.</summary>
    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Resources.AppFolder, "Assets", fileName));

        public Stream Open(string fileName, Access accessMode) => Open(fileName);
    }
}

namespace Android.OS
{
    public sealed class LocaleList : Java.Lang.Object
    {
        readonly Java.Util.Locale[] locales;

        public LocaleList(params Java.Util.Locale[] locales) { this.locales = locales; }

        public Java.Util.Locale Get(int index) => locales[index];
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1;
        public float ScaledDensity { get; set; } = 1;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
    }
}
