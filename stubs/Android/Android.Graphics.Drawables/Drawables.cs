// Stands in for android.graphics.drawable: a drawable made from the app's drawable file (shape XML as
// GradientDrawable, layer-list as LayerDrawable with its layers by id, an image as BitmapDrawable), and
// ColorDrawable. Drawing fills the canvas's bitmap: the shape's fill and stroke, the colour, the image.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
    public partial class Drawable
    {
        // Loads the drawable's file anew: what its constant state makes.
        Func<Drawable> load;

        /// <summary>
        /// A drawable made in code has no loader here, so NewDrawable cannot build one from its
        /// state; Android can.
        /// </summary>
        internal static Drawable CreateFromFile(Resources resources, string file)
        {
            var drawable = file.EndsWith(".xml") ? FromXml(resources, XDocument.Load(file).Root) : new BitmapDrawable(Bitmap.FromFile(file));
            drawable.load = () => CreateFromFile(resources, file);
            return drawable;
        }

        /// <summary>Each drawable loaded here is already its own, so there is no shared state to split.</summary>
        public Drawable Mutate() => this;

        public ConstantState GetConstantState() => new ConstantState(load);

        /// <summary>Makes new drawables as the resource file describes them.</summary>
        public class ConstantState : Java.Lang.Object
        {
            readonly Func<Drawable> load;

            internal ConstantState(Func<Drawable> load) { this.load = load; }

            public Drawable NewDrawable() => load();
        }

        static Drawable FromXml(Resources resources, XElement element)
        {
            switch (element.Name.LocalName)
            {
                case "shape":
                    return new GradientDrawable(resources, element);
                case "bitmap":
                    var src = (string)element.Attribute(Resources.AndroidNs + "src");
                    // A <bitmap> without android:src gives a drawable with no image here; Android
                    // fails to inflate it.
                    return new BitmapDrawable(src == null ? null : Bitmap.FromFile(resources.GetFile(Resources.GetIdentifier(src))));
                case "layer-list":
                    var layers = new List<(int, Drawable)>();
                    foreach (var item in element.Elements().Where(e => e.Name.LocalName == "item"))
                    {
                        var id = (string)item.Attribute(Resources.AndroidNs + "id");
                        var reference = (string)item.Attribute(Resources.AndroidNs + "drawable");
                        var drawable = reference != null
                            ? resources.GetDrawable(Resources.GetIdentifier(reference))
                            : FromXml(resources, item.Elements().First());
                        layers.Add((id == null ? -1 : Resources.GetIdentifier(id), drawable));
                    }
                    return new LayerDrawable(layers);
                // Other drawable elements, such as <selector>, <inset> or <ripple>, throw here;
                // Android inflates them.
                default:
                    throw new Resources.NotFoundException("Drawable element <" + element.Name.LocalName + "> is not known to the stand-in");
            }
        }
    }

    public partial class GradientDrawable : Drawable
    {
        readonly bool oval;
        int width = -1, height = -1;

        public GradientDrawable() { }

        /// <summary>From a &lt;shape&gt;: android:shape, &lt;solid&gt;, &lt;stroke&gt; and &lt;size&gt;.</summary>
        internal GradientDrawable(Resources resources, XElement shape)
        {
            string Attribute(string child, string name)
            {
                var value = (string)shape.Elements().FirstOrDefault(e => e.Name.LocalName == child)?.Attribute(Resources.AndroidNs + name);
                return value == null ? null : resources.Resolve(value).Trim();
            }
            int Color(string child) => Attribute(child, "color") is string color ? Resources.ParseColor(color) : 0;
            int Size(string child, string name) => Attribute(child, name) is string size ? (int)Resources.ParseDimension(size, resources.DisplayMetrics) : -1;

            // Only oval is told apart: line and ring shapes fill as rectangles, and corners and
            // gradients are not read.
            oval = (string)shape.Attribute(Resources.AndroidNs + "shape") == "oval";
            FillColor = Color("solid");
            SetStroke(Math.Max(0, Size("stroke", "width")), Color("stroke"));
            SetSize(Size("size", "width"), Size("size", "height"));
        }

        public int FillColor { get; private set; }
        public int StrokeWidth { get; private set; }
        public int StrokeColor { get; private set; }

        public override int IntrinsicWidth => width;
        public override int IntrinsicHeight => height;

        public void SetColor(int argb) => FillColor = argb;

        public void SetStroke(int width, int color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }

        public void SetSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>The stroke colour over the whole shape, then the fill inside the stroke.</summary>
        public override void Draw(Canvas canvas)
        {
            var b = Bounds;
            Func<int, int, bool> Inside(int inset)
            {
                float rx = b.Width() / 2f - inset, ry = b.Height() / 2f - inset, cx = b.Left + b.Width() / 2f, cy = b.Top + b.Height() / 2f;
                return oval ? (x, y) => Math.Pow((x + .5 - cx) / rx, 2) + Math.Pow((y + .5 - cy) / ry, 2) <= 1 : null;
            }
            if (StrokeWidth > 0)
                canvas.Bitmap.Fill(b.Left, b.Top, b.Right, b.Bottom, StrokeColor, Inside(0));
            int s = StrokeWidth;
            canvas.Bitmap.Fill(b.Left + s, b.Top + s, b.Right - s, b.Bottom - s, FillColor, Inside(s));
        }
    }

    public partial class LayerDrawable : Drawable
    {
        readonly List<(int Id, Drawable Drawable)> layers;

        internal LayerDrawable(List<(int, Drawable)> layers) { this.layers = layers; }

        public Drawable FindDrawableByLayerId(int id) => layers.FirstOrDefault(l => l.Id == id).Drawable;

        /// <summary>
        /// An empty layer-list makes Max throw here, where Android gives -1.
        /// </summary>
        public override int IntrinsicWidth => layers.Max(l => l.Drawable.IntrinsicWidth);
        public override int IntrinsicHeight => layers.Max(l => l.Drawable.IntrinsicHeight);

        /// <summary>Each layer in the layer-list's bounds, the first one lowest.</summary>
        public override void Draw(Canvas canvas)
        {
            foreach (var (_, drawable) in layers)
            {
                // Every layer gets the whole bounds; the item's insets and gravity, which Android
                // applies, are ignored.
                drawable.SetBounds(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom);
                drawable.Draw(canvas);
            }
        }
    }

    public partial class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }

        public Bitmap Bitmap { get; }

        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
        public override int IntrinsicHeight => Bitmap?.Height ?? -1;

        public override void Draw(Canvas canvas)
        {
            if (Bitmap != null)
                canvas.DrawBitmap(Bitmap, Bounds.Left, Bounds.Top, null);
        }
    }

    public partial class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }

        public Color Color { get; }

        public override void Draw(Canvas canvas) => canvas.Bitmap.Fill(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom, Color);
    }
}
