// Stands in for android.view.View: the view tree built from the app's layouts, with ids, visibility,
// tag and the Click, LongClick and Touch events, which PerformClick, PerformLongClick and
// DispatchTouchEvent raise. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum MotionEventActions
    {
        Up = 1,
        Cancel = 3,
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        float x, y;

        public MotionEventActions Action { get; private set; }

        public float GetX() => x;
        public float GetY() => y;

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent { Action = action, x = x, y = y };
        }
    }

    public interface IViewParent : IJavaObject
    {
    }

    public partial class View : Java.Lang.Object
    {
        Context context;

        public View(Context context) { this.context = context; }
        /// <summary>
        /// The attributes are ignored here and read later in Inflated; Android reads them in this
        /// constructor.
        /// </summary>
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context => context;

        public int Id { get; set; } = -1;

        public IViewParent Parent { get; internal set; }

        public ViewStates Visibility { get; set; }

        public bool Enabled { get; set; } = true;

        public Java.Lang.Object Tag { get; set; }

        public View RootView => Parent is View parent ? parent.RootView : this;

        public Android.Graphics.Drawables.Drawable Background { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public float Alpha { get; set; } = 1;

        public float GetX() => x;
        public float GetY() => y;
        public void SetX(float value) => x = value;
        public void SetY(float value) => y = value;

        float x, y;

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public int MinimumWidth { get; private set; }

        public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;

        public void SetBackgroundColor(Android.Graphics.Color color) => Background = new Android.Graphics.Drawables.ColorDrawable(color);

        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) => Background = d;

        /// <summary>The window the view is shown in; the view's root stands for it.</summary>
        public Android.OS.IBinder WindowToken => RootView as Android.OS.IBinder;

        public void ClearFocus() { }

        /// <summary>No layout is computed: a view measures as its minimum width.</summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { }

        public int MeasuredWidth => MinimumWidth;

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;

        /// <summary>Raised by the part of the host that shows the view in a window.</summary>
        internal void DispatchAttachedToWindow() => ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this));

        /// <summary>Sets what the layout's attributes say (id, visibility, enabled and each view's own); called by the inflater.</summary>
        internal virtual void Inflated(Context context, AttributeSet attrs)
        {
            this.context ??= context;
            var id = attrs.GetAttributeValue("id");
            if (id != null)
                Id = Android.Content.Res.Resources.GetIdentifier(id);
            Visibility = attrs.GetAttributeValue("visibility") switch
            {
                "gone" => ViewStates.Gone,
                "invisible" => ViewStates.Invisible,
                _ => ViewStates.Visible,
            };
            Enabled = attrs.GetAttributeValue("enabled") != "false";
            var background = attrs.GetAttributeValue("background");
            // A literal color such as #RRGGBB is left out here, where Android sets it as the
            // background.
            if (background != null && background.StartsWith("@"))
                Background = context.Resources.GetDrawable(Android.Content.Res.Resources.GetIdentifier(background));
        }

        public virtual bool PerformClick()
        {
            // A disabled view returns false here without raising Click, while Android's
            // performClick calls the listener whether the view is enabled or not.
            if (Click == null || !Enabled)
                return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public bool PerformLongClick()
        {
            if (LongClick == null || !Enabled)
                return false;
            var args = new LongClickEventArgs(true);
            LongClick(this, args);
            return args.Handled;
        }

        public bool DispatchTouchEvent(MotionEvent e)
        {
            if (Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled)
                    return true;
            }
            // An Up alone clicks here; Android's onTouchEvent clicks only after a Down on the view
            // that was not cancelled.
            return e.Action == MotionEventActions.Up && PerformClick();
        }

        /// <summary>
        /// An id of -1, the unset id, matches the first view with no id here, where Android returns
        /// null.
        /// </summary>
        public View FindViewById(int id) => Find(v => v.Id == id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal virtual View Find(Func<View, bool> match) => match(this) ? this : null;

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class ViewAttachedToWindowEventArgs : EventArgs
        {
            public ViewAttachedToWindowEventArgs(View attachedView) { AttachedView = attachedView; }
            public View AttachedView { get; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }

    [Flags]
    public enum GravityFlags
    {
        CenterVertical = 0x10,
        Center = 0x11,
    }

    public partial class ViewGroup : View, IViewParent
    {
        public partial class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public partial class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }

        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            if (child.Parent is ViewGroup old)
                old.RemoveView(child);
            // A child that has a parent is moved here, where Android throws IllegalStateException
            // until it is removed from that parent.
            children.Insert(index < 0 ? children.Count : index, child);
            child.Parent = this;
        }

        public virtual void RemoveView(View view)
        {
            if (children.Remove(view))
                view.Parent = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in children)
                child.Parent = null;
            children.Clear();
        }

        internal override View Find(Func<View, bool> match)
        {
            return base.Find(match) ?? children.Select(c => c.Find(match)).FirstOrDefault(v => v != null);
        }
    }
}
