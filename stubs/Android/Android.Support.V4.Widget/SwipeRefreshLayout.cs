// Stands in for android.support.v4.widget.SwipeRefreshLayout: PerformRefresh is the user's pull, raising Refresh.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
    public partial class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        /// <summary>The user's pull: the spinner shows and Refresh is raised.</summary>
        public void PerformRefresh()
        {
            if (!Enabled)
                return;
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
        }

        public void SetColorSchemeResources(params int[] colorResIds) { }
    }
}
