/*
 * Measures and collects the shared sizes and colours that GraphicsUtils.GetRouteRadioButton
 * applies to each route radio button.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Util;
using Android.Widget;

namespace TalteTor.UIHelpers
{
	public class RadioButtonParams
	{
		/// <summary>
		/// Static and in sp, shared by the measurement in Get and by every radio button.
		/// </summary>
		public static float TextSize = 18;

		public int MinTextWidth { get; set; }
		public int PaddingTop { get; set; }

		public Color TransparentColor { get; set; }
		public Color TextColor { get; set; }

		public Context Context { get; set; }

		public static RadioButtonParams Get(Context context)
		{
			TextView textView = new TextView(context);
			textView.Text = "000";
			textView.TextSize = TextSize;
			// Unspecified measure specs let the TextView take its natural width for "000" at that
			// size.
			textView.Measure(0, 0);
			var minTextWidth = textView.MeasuredWidth;

			// PaddingTop is 8 dp converted to pixels for the current display.
			return new RadioButtonParams
			{
				Context = context,
                TransparentColor = new Color(ContextCompat.GetColor(context, Resource.Color.transparent)),
                TextColor = new Color(ContextCompat.GetColor(context, Resource.Color.color_route_name)),
                MinTextWidth = minTextWidth,
                PaddingTop = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 8, context.Resources.DisplayMetrics)
			};
		}
	}
}
