// Stand-in for the Android host (Mono.Android): Android.Views.LayoutInflater — builds view trees from the
// layout XML the app embeds ("Resources/layout/NAME.xml", NAME from its Resource.Layout constants) and reads
// its menu XML; the framework list item the app names is built in code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Widget;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        public LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        /// <summary>The app's Resource.Id field name for an id, else null (ids set in code have none).</summary>
        public static string IdName(int id) => AppResources.For(null).Name("Id", id);

        /// <summary>The app's Resource.Drawable field name for an id, else null (an icon a person sees but no text names).</summary>
        public static string DrawableName(int id) => AppResources.For(null).Name("Drawable", id);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        /// <summary>Builds the layout's views. With a root, the new root view gets the root's layout parameters and,
        /// when attachToRoot, is added to it and the root is returned; else the new view is returned unattached.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View view;
            XElement element = null;
            if (resource == Android.Resource.Layout.SimpleListItemActivated2) view = TwoLineListItem();
            else
            {
                element = AppResources.For(Context).Load(resource, "Layout").Root;
                view = Build(element);
            }
            if (root == null) return view;
            view.LayoutParameters = element == null
                ? new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
                : LayoutParamsFor(root, element);
            if (!attachToRoot) return view;
            root.AddView(view);
            return root;
        }

        /// <summary>The titles of the items of a menu resource (or of a layout whose root is &lt;menu&gt;), in order.</summary>
        internal static List<string> MenuTitles(Context context, int menuRes) =>
            AppResources.For(context).Load(menuRes, "Menu", "Layout").Root.Descendants("item")
                .Select(item => (string)item.Attribute(AndroidNs + "title") ?? "").ToList();

        // Android's simple_list_item_activated_2: two text lines, text1 above text2.
        View TwoLineListItem()
        {
            // Android's row for this id is a TwoLineListItem with an activated background; here it
            // is a bare RelativeLayout holding the two text views.
            var row = new RelativeLayout(Context);
            row.AddView(new TextView(Context) { Id = Android.Resource.Id.Text1 });
            row.AddView(new TextView(Context) { Id = Android.Resource.Id.Text2 });
            return row;
        }

        View Build(XElement element)
        {
            // Besides fragment, no tag is special: merge, include and requestFocus go to ViewType
            // below and throw, though Android's inflater handles them.
            if (element.Name.LocalName == "fragment") return FragmentPlaceholder(element);
            // Only the attributes read below are applied; any other attribute, style or theme in
            // the XML (padding, background, textSize and so on) is ignored, where Android applies
            // them.
            var view = (View)Activator.CreateInstance(ViewType(element.Name.LocalName), Context);
            string Attr(string name) => (string)element.Attribute(AndroidNs + name);
            if (Attr("id") != null) view.Id = Id(Attr("id"));
            if (Attr("visibility") != null) view.Visibility = Enum.Parse<ViewStates>(Attr("visibility"), true);
            if (Attr("enabled") != null) view.Enabled = bool.Parse(Attr("enabled"));
            if (Attr("clickable") != null) view.Clickable = bool.Parse(Attr("clickable"));
            if (view is LinearLayout linear && Attr("orientation") != null)
                linear.Orientation = Enum.Parse<Orientation>(Attr("orientation"), true);
            if (view is TextView text)
            {
                if (Attr("hint") != null) text.Hint = Attr("hint");
                // Text and hint are taken as written, so a reference such as @string/name shows
                // literally instead of being resolved as on Android.
                if (Attr("text") != null) text.Text = Attr("text");
            }
            var children = element.Elements().ToList();
            if (children.Count > 0 && !(view is ViewGroup))
                throw new InflateException("Binary XML: <" + element.Name.LocalName + "> cannot have children");
            foreach (var childElement in children)
            {
                var group = (ViewGroup)view;
                var child = Build(childElement);
                child.LayoutParameters = LayoutParamsFor(group, childElement);
                group.AddView(child);
            }
            return view;
        }

        // <fragment class="...MapFragment" android:id>: the fragment joins the activity's FragmentManager under the id;
        // an empty FrameLayout with that id holds its place in the tree.
        View FragmentPlaceholder(XElement element)
        {
            var className = (string)element.Attribute("class") ?? (string)element.Attribute(AndroidNs + "name");
            var simpleName = className.Substring(className.LastIndexOf('.') + 1);
            var type = typeof(Fragment).Assembly.GetTypes().FirstOrDefault(t => t.Name == simpleName && typeof(Fragment).IsAssignableFrom(t))
                ?? throw new InflateException("Binary XML: Error inflating class fragment " + className);
            var activity = AppResources.ActivityOf(Context)
                ?? throw new InflateException("Binary XML: a <fragment> needs an activity's context");
            var id = Id((string)element.Attribute(AndroidNs + "id"));
            activity.FragmentManager.Add((Fragment)Activator.CreateInstance(type), id, (string)element.Attribute(AndroidNs + "tag"));
            return new FrameLayout(Context) { Id = id };
        }

        // A plain element name is a class of android.widget / android.view / android.webkit; a dotted one names its class.
        static Type ViewType(string name)
        {
            var assembly = typeof(View).Assembly;
            var type = name.Contains('.')
                ? assembly.GetTypes().FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                : new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => assembly.GetType(ns + name)).FirstOrDefault(t => t != null);
            if (type == null || !typeof(View).IsAssignableFrom(type))
                throw new InflateException("Binary XML: Error inflating class " + name);
            return type;
        }

        int Id(string reference)
        {
            var name = reference.Substring(reference.IndexOf('/') + 1);
            return AppResources.For(Context).Value("Id", name)
                ?? throw new InflateException("Binary XML: no resource id named " + name);
        }

        ViewGroup.LayoutParams LayoutParamsFor(ViewGroup parent, XElement element)
        {
            string Attr(string name) => (string)element.Attribute(AndroidNs + name);
            // Margins (layout_margin and its sides) and RelativeLayout rules are not read, so a
            // child's parameters carry only size, weight and gravity, unlike on Android.
            var gravity = GravityFlags.NoGravity;
            if (Attr("layout_gravity") != null)
                foreach (var part in Attr("layout_gravity").Split('|'))
                    gravity |= Enum.Parse<GravityFlags>(part.Replace("_", ""), true);
            return parent.GenerateLayoutParams(Dimension(Attr("layout_width")), Dimension(Attr("layout_height")),
                Attr("layout_weight") == null ? 0 : float.Parse(Attr("layout_weight"), CultureInfo.InvariantCulture),
                Attr("layout_gravity") == null ? (GravityFlags?)null : gravity);
        }

        int Dimension(string value)
        {
            switch (value)
            {
                case null: throw new InflateException("Binary XML: You must supply a layout_width and layout_height attribute.");
                case "match_parent": case "fill_parent": return ViewGroup.LayoutParams.MatchParent;
                case "wrap_content": return ViewGroup.LayoutParams.WrapContent;
            }
            // Only px and sp are told apart; any other unit (dp, dip, pt, in, mm) is multiplied by
            // Density, though Android converts pt, in and mm through xdpi. A reference like
            // @dimen/name is not resolved: nothing is trimmed, the number part is empty and
            // parsing it throws.
            var unit = value.TrimStart("-.0123456789".ToCharArray());
            var number = float.Parse(value.Substring(0, value.Length - unit.Length), CultureInfo.InvariantCulture);
            var metrics = Context.Resources.DisplayMetrics;
            // Math.Round rounds halves to even (2.5 px gives 2), and a small nonzero size can
            // round to 0; Android rounds halves up and keeps a nonzero size at least 1 px.
            return (int)Math.Round(unit == "px" ? number : unit == "sp" ? number * metrics.ScaledDensity : number * metrics.Density);
        }
    }

    public class InflateException : Exception
    {
        public InflateException(string message) : base(message) { }
    }

    /// <summary>The app's Resource class (the one with UpdateIdValues) and its embedded resource files.</summary>
    sealed class AppResources
    {
        static readonly Dictionary<Assembly, AppResources> cache = new Dictionary<Assembly, AppResources>();

        readonly Assembly assembly;
        readonly Type resource;
        readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();

        AppResources(Assembly assembly, Type resource) { this.assembly = assembly; this.resource = resource; }

        internal static Activity ActivityOf(Context context)
        {
            while (!(context is Activity) && context is ContextWrapper wrapper) context = wrapper.BaseContext;
            return context as Activity;
        }

        static Type ResourceClass(Assembly assembly) =>
            assembly.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static) != null);

        /// <summary>The resources of the context's activity's assembly, else of the loaded app assembly that has them.</summary>
        internal static AppResources For(Context context)
        {
            var assembly = ActivityOf(context)?.GetType().Assembly;
            lock (cache)
            {
                if (assembly != null && cache.TryGetValue(assembly, out var known)) return known;
                var type = assembly == null ? null : ResourceClass(assembly);
                if (type == null)
                    type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && a != typeof(View).Assembly)
                        .Select(ResourceClass).FirstOrDefault(t => t != null)
                        ?? throw new InvalidOperationException("No app assembly with a Resource class is loaded.");
                if (!cache.TryGetValue(type.Assembly, out var resources))
                    cache[type.Assembly] = resources = new AppResources(type.Assembly, type);
                if (assembly != null) cache[assembly] = resources;
                return resources;
            }
        }

        Dictionary<int, string> Names(string kind)
        {
            lock (names)
            {
                if (names.TryGetValue(kind, out var known)) return known;
                var map = new Dictionary<int, string>();
                var nested = resource.GetNestedType(kind);
                if (nested != null)
                    foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                        map.TryAdd((int)field.GetValue(null), field.Name);
                return names[kind] = map;
            }
        }

        internal string Name(string kind, int id) => Names(kind).TryGetValue(id, out var name) ? name : null;

        internal int? Value(string kind, string name)
        {
            var field = resource.GetNestedType(kind)?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            return field == null ? (int?)null : (int)field.GetValue(null);
        }

        /// <summary>The XML of a resource id found among the given kinds (Layout, Menu): "Resources/kind/NAME.xml", case ignored.</summary>
        internal XDocument Load(int id, params string[] kinds)
        {
            foreach (var kind in kinds)
            {
                var name = Name(kind, id);
                if (name == null) continue;
                var path = "Resources/" + kind.ToLowerInvariant() + "/" + name + ".xml";
                var file = assembly.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, path, StringComparison.OrdinalIgnoreCase))
                    ?? throw new Resources.NotFoundException("File res/" + kind.ToLowerInvariant() + "/" + name + ".xml from xml type layout resource ID #0x" + id.ToString("x"));
                using (var stream = assembly.GetManifestResourceStream(file)) return XDocument.Load(stream);
            }
            throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
        }
    }
}
