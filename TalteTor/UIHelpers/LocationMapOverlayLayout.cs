/*
 * Shows a pulsing circle over the map at a screen position. InitLocationView must run first to set
 * up the ripple and its offset; until then UpdateLocation and Clear do nothing.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Vellevio.Shaperipplelibrary;
using Com.Vellevio.Shaperipplelibrary.Model;

namespace TalteTor.UIHelpers
{
	/// <summary>
	/// The registered Java name lets layout XML refer to this class.
	/// </summary>
	[Android.Runtime.Register("taltetor.almaty.ralritec.TalteTor.Helpers.LocationMapOverlayLayout")]
	public class LocationMapOverlayLayout : FrameLayout
	{
		private ShapeRipple locationView;
		private int dx;
		private int dy;

		public LocationMapOverlayLayout(Context context) : base(context)
		{
		}

		public LocationMapOverlayLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public void InitLocationView(ShapeRipple view)
		{
			locationView = view;

			locationView.RippleShape = new Circle();
			locationView.RippleCount = 3;
			locationView.RippleDuration = 4000;
			locationView.RippleColor = App.LocationColor;
			locationView.RippleFromColor = App.LocationColor;
			locationView.RippleMaximumRadius = 40;
			// The ripple stays hidden until the first UpdateLocation.
			locationView.Visibility = ViewStates.Gone;

			var size = GraphicsUtils.DpToPixels(Context, 24);
			// The view is placed 24 dp up and left of the point, so at density 2 a point at (300,
			// 500) puts it at (252, 452).
			dx = -size;
			dy = -size;
		}

		public void UpdateLocation (Android.Graphics.Point point)
		{
			if (locationView != null)
			{
				locationView.SetX(point.X + dx);
				locationView.SetY(point.Y + dy);
				if (locationView.Visibility != ViewStates.Visible)
				{
					locationView.Visibility = ViewStates.Visible;
				}
			}
		}

		public void Clear()
		{
			if (locationView != null)
			{
				locationView.Visibility = ViewStates.Gone;
			}
		}
	}
}
