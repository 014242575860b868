// Stands in for android.widget.Toast: a shown toast's text is kept for the host and tests to read.
using System.Collections.Generic;
using Android.Content;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public partial class Toast : Java.Lang.Object
    {
        static readonly List<string> shown = new List<string>();

        readonly string text;

        Toast(string text) { this.text = text; }

        /// <summary>The texts of the toasts shown so far, the last one last.</summary>
        public static IReadOnlyList<string> Shown => shown;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));

        public void Show()
        {
            lock (shown)
                shown.Add(text);
        }
    }
}
