// Stands in for android.support.v7.widget.Toolbar: a view group with a title.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
    public partial class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Title { get; set; }

        internal System.Action NavigationClick { get; set; }

        /// <summary>The user's tap on the navigation (drawer) button.</summary>
        public void PerformNavigationClick() => NavigationClick?.Invoke();
    }
}
