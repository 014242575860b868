// Stands in for android.graphics.drawable: a drawable made from the app's drawable file (shape XML as
// GradientDrawable, layer-list as LayerDrawable with its layers by id, an image as BitmapDrawable), and
// ColorDrawable. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
    public partial class Drawable
    {
        internal static Drawable CreateFromFile(Resources resources, string file)
        {
            return file.EndsWith(".xml") ? FromXml(resources, XDocument.Load(file).Root) : new BitmapDrawable();
        }

        static Drawable FromXml(Resources resources, XElement element)
        {
            switch (element.Name.LocalName)
            {
                case "shape":
                    return new GradientDrawable();
                case "bitmap":
                    return new BitmapDrawable();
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
                default:
                    throw new Resources.NotFoundException("Drawable element <" + element.Name.LocalName + "> is not known to the stand-in");
            }
        }
    }

    public partial class GradientDrawable : Drawable
    {
    }

    public partial class LayerDrawable : Drawable
    {
        readonly List<(int Id, Drawable Drawable)> layers;

        internal LayerDrawable(List<(int, Drawable)> layers) { this.layers = layers; }

        public Drawable FindDrawableByLayerId(int id) => layers.FirstOrDefault(l => l.Id == id).Drawable;
    }

    public partial class BitmapDrawable : Drawable
    {
    }

    public partial class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }

        public Color Color { get; }
    }
}
