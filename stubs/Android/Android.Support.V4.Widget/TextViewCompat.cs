// Stands in for android.support.v4.widget.TextViewCompat: a text appearance style's text size and colour
// applied to a text view.
using Android.Content.Res;
using Android.Widget;

namespace Android.Support.V4.Widget
{
    public static partial class TextViewCompat
    {
        public static void SetTextAppearance(TextView textView, int resId)
        {
            var resources = textView.Context.Resources;
            foreach (var item in resources.GetValue(resId).Elements("item"))
            {
                var value = resources.Resolve(item.Value).Trim();
                // Only text size and colour are applied in this stub; Android applies every
                // attribute the style sets.
                switch ((string)item.Attribute("name"))
                {
                    case "android:textSize":
                        textView.TextSize = Resources.ParseDimension(value, resources.DisplayMetrics);
                        break;
                    case "android:textColor":
                        textView.SetTextColor(new Android.Graphics.Color(Resources.ParseColor(value)));
                        break;
                }
            }
        }
    }
}
