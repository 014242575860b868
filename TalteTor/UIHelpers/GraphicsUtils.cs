/*
 * Turns drawables and text into bitmaps for map markers, builds tinted route radio buttons and
 * converts dp to pixels.
 */
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Util;
using Android.Widget;
using TalteTor.Client.Models;

namespace TalteTor.UIHelpers
{
	public class GraphicsUtils
	{
		public static Android.Graphics.Bitmap DrawableToBitmap(Drawable drawable)
		{
			Android.Graphics.Bitmap result = null;

			// A BitmapDrawable that already holds a bitmap hands it back directly, without
			// drawing.
			if (drawable is BitmapDrawable)
			{
				BitmapDrawable bitmapDrawable = (BitmapDrawable)drawable;
				if (bitmapDrawable.Bitmap != null)
				{
					return bitmapDrawable.Bitmap;
				}
			}

			// Drawables without an intrinsic size, such as a ColorDrawable reporting -1, are drawn
			// into a 1x1 bitmap.
			if (drawable.IntrinsicWidth <= 0 || drawable.IntrinsicHeight <= 0)
			{
				result = Android.Graphics.Bitmap.CreateBitmap(1, 1, Android.Graphics.Bitmap.Config.Argb8888); // Single color bitmap will be created of 1x1 pixel
			}
			else
			{
				result = Android.Graphics.Bitmap.CreateBitmap(drawable.IntrinsicWidth, drawable.IntrinsicHeight, Android.Graphics.Bitmap.Config.Argb8888);
			}

			Canvas canvas = new Canvas(result);
			drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
			drawable.Draw(canvas);
			return result;
		}

		/// <summary>
		/// Measures the text bounds and returns the height by default, or the width when height is
		/// false.
		/// </summary>
		public static int CalculateTextSize(string text, Paint textPaint, bool height = true)
		{
			Rect textBounds = new Rect();
			textPaint.GetTextBounds(text, 0, text.Length, textBounds);

			if (!height)
			{
				return textBounds.Width();
			}
			else
			{
				return textBounds.Height();
			}
		}

		public static BitmapDescriptor GenerateTextLabel(string text, Paint textPaint, Paint bgPaint, int height, int dx = 0, int dy = 0)
		{
			BitmapDescriptor markerIcon = null;
			if (!string.IsNullOrEmpty(text))
			{
				// Five leading spaces give the text a left margin inside the background.
				string label = "     " + text; 

				Rect textBounds = new Rect();
				textPaint.GetTextBounds(label, 0, label.Length, textBounds);
				// The bitmap is the measured text width plus dx, at the given height. Text 120 px
				// wide with dx 10, height 40 and dy 8 gives a 130x40 label with its baseline at y
				// 32.
				var width = textBounds.Width() + dx;
				Android.Graphics.Bitmap bitmap = Android.Graphics.Bitmap.CreateBitmap(width, height, Android.Graphics.Bitmap.Config.Argb8888);

				Canvas canvas = new Canvas(bitmap);

				// The bounds rectangle is reused to fill the whole bitmap with the background
				// paint.
				textBounds.Left = 0;
				textBounds.Top = 0;
				textBounds.Bottom = height;
				textBounds.Right = width;
				
				canvas.DrawRect(textBounds, bgPaint);
				canvas.DrawText(label, 0, height - dy, textPaint);

				markerIcon = BitmapDescriptorFactory.FromBitmap(bitmap);
			}

			return markerIcon;
		}

		public static RadioButton GetRouteRadioButton(RouteView route, RadioButtonParams parameters, bool selected = false)
		{
			RadioButton radio = new RadioButton(parameters.Context);

			var buttonImg = ContextCompat.GetDrawable(parameters.Context, Resource.Drawable.radiobutton);
			// Multiply tints the radio drawable with the route colour.
			buttonImg.SetColorFilter(new Color(route.Color), PorterDuff.Mode.Multiply);
			radio.SetButtonDrawable(buttonImg);

			radio.SetBackgroundColor(parameters.TransparentColor);
			radio.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
			radio.TextSize = RadioButtonParams.TextSize;
			radio.SetTextColor(parameters.TextColor);
			radio.Text = route.Name + "  ";
			// The view id is the route id, so a RadioGroup's checked id maps back to the route.
			radio.Id = route.Id;
			// The minimum width is the button image plus the measured width of "000" from
			// RadioButtonParams.
			radio.SetMinimumWidth(buttonImg.IntrinsicWidth + parameters.MinTextWidth);
			radio.Checked = selected;

			int left = 10;
			// From API 17 on, the left padding is a fixed 10. Below that, the compound left
			// padding is kept, less 10 when it exceeds 10, so 48 becomes 38.
			if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.JellyBeanMr1)
			{
				left = radio.CompoundPaddingLeft;
				if (left > 10)
				{
					left -= 10;
				}
			}

			radio.SetPadding(left, 0, 0, 0);
			return radio;
		}

		public static int DpToPixels(Android.Content.Context context, int dp)
		{
			// Scales by display density, so 24 dp at density 2.0 gives 48 px; any fraction is
			// truncated.
			return (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, context.Resources.DisplayMetrics);
		}
	}
}
