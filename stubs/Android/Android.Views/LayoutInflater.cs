// Stands in for android.view.LayoutInflater: builds the view tree of a layout XML file of the app. An
// element names its view class (a widget's short name, or a full Java or .NET name, or a [Register] name);
// <include> and <merge> are followed.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public partial class LayoutInflater : Java.Lang.Object
    {
        static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();
        readonly Context context;

        internal LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public static LayoutInflater FromContext(Context context) => new LayoutInflater(context);

        public Context Context => context;

        /// <summary>Where the fragments that a layout names go; by default the activity's.</summary>
        internal Android.Support.V4.App.FragmentManager FragmentManager { get; set; }

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var element = context.Resources.GetXml(resource);
            // A merge root goes into root whatever attachToRoot says, where Android throws
            // InflateException unless root is given and attachToRoot is true.
            if (element.Name.LocalName == "merge")
            {
                AddChildren(element, root);
                return root;
            }
            var view = Create(element, root);
            // With a root but no attaching, Android still gives the view layout params made by
            // root; here LayoutParameters stays unset.
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        View CreateFragment(XElement element, ViewGroup parent)
        {
            var attrs = new AttributeSet(element, context.Resources);
            var name = attrs.GetAttributeValue("name") ?? (string)element.Attribute("class");
            var manager = FragmentManager ?? (context as Android.Support.V4.App.FragmentActivity)?.SupportFragmentManager
                ?? throw new InflateException("No fragment manager for fragment " + name);
            var type = FindType(name, typeof(Android.Support.V4.App.Fragment));
            var id = attrs.GetAttributeValue("id");
            var view = manager.AddFromLayout((Android.Support.V4.App.Fragment)Activator.CreateInstance(type), id == null ? 0 : Android.Content.Res.Resources.GetIdentifier(id), attrs.GetAttributeValue("tag"), parent);
            return view ?? throw new InflateException("Fragment " + name + " did not create a view");
        }

        View Create(XElement element, ViewGroup parent)
        {
            if (element.Name.LocalName == "include")
            {
                // Only the include's id carries over here; Android also applies its visibility and
                // layout_ attributes to the included view.
                var included = Inflate(Android.Content.Res.Resources.GetIdentifier((string)element.Attribute("layout")), null, false);
                var id = new AttributeSet(element, context.Resources).GetAttributeValue("id");
                if (id != null)
                    included.Id = Android.Content.Res.Resources.GetIdentifier(id);
                return included;
            }
            if (element.Name.LocalName == "fragment")
                return CreateFragment(element, parent);
            var name = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
            var type = ViewType(name);
            var attrs = new AttributeSet(element, context.Resources);
            var view = (View)(type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) is ConstructorInfo withAttrs
                ? withAttrs.Invoke(new object[] { context, attrs })
                : Activator.CreateInstance(type, context));
            view.Inflated(context, attrs);
            if (view is ViewGroup group)
                AddChildren(element, group);
            return view;
        }

        void AddChildren(XElement element, ViewGroup parent)
        {
            // A nested merge is flattened here, where Android throws, since merge must be the root
            // element.
            foreach (var child in element.Elements())
                if (child.Name.LocalName == "merge")
                    AddChildren(child, parent);
                else if (child.Name.LocalName != "requestFocus")
                    parent.AddView(Create(child, parent));
        }

        /// <summary>A view of the named class with no attributes (a menu item's action view).</summary>
        internal static View CreateView(string name, Context context) => (View)Activator.CreateInstance(ViewType(name), context);

        static Type ViewType(string name) => FindType(name, typeof(View));

        static Type FindType(string name, Type baseType)
        {
            return types.GetOrAdd(name, n =>
            {
                var candidates = n.Contains('.')
                    ? new[] { n }
                    : new[] { "Android.Widget." + n, "Android.Views." + n, "Android.Webkit." + n };
                // A view class may sit in an assembly the app references but has not loaded yet (a binding library).
                foreach (var reference in Android.Content.Res.Resources.ResourceClass.Assembly.GetReferencedAssemblies())
                    Assembly.Load(reference);
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
                {
                    Type[] all;
                    try { all = assembly.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
                    // Names match case-insensitively here, while Android's class lookup by name is
                    // case-sensitive.
                    var type = all.FirstOrDefault(t => baseType.IsAssignableFrom(t)
                        && (candidates.Any(c => string.Equals(c, t.FullName, StringComparison.OrdinalIgnoreCase))
                            || t.GetCustomAttribute<RegisterAttribute>(false)?.Name.Replace('/', '.') == n));
                    if (type != null)
                        return type;
                }
                throw new InflateException("Binary XML file: Error inflating class " + n);
            });
        }
    }

    public class InflateException : Exception
    {
        public InflateException(string message) : base(message) { }
    }

    /// <summary>The attributes of one layout element; values that are references ("@string/x") resolve through the context's resources.</summary>
    internal sealed class AttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly XElement element;
        readonly Android.Content.Res.Resources resources;

        public AttributeSet(XElement element, Android.Content.Res.Resources resources)
        {
            this.element = element;
            this.resources = resources;
        }

        /// <summary>The raw value of android:name (or of an attribute of no namespace or app: namespace).</summary>
        public string GetAttributeValue(string name)
        {
            return (string)element.Attribute(Android.Content.Res.Resources.AndroidNs + name)
                ?? (string)element.Attributes().FirstOrDefault(a => a.Name.LocalName == name);
        }

        /// <summary>A text attribute with its reference resolved in the current locale.</summary>
        public string GetText(string name)
        {
            var value = GetAttributeValue(name);
            return value != null && value.StartsWith("@") ? resources.GetString(Android.Content.Res.Resources.GetIdentifier(value)) : value;
        }

        public Android.Content.Res.Resources Resources => resources;
    }
}

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
    }
}
