// Stands in for android.support.v7.widget.RecyclerView: on the layout pass (run on the main looper after
// SetAdapter or a Notify call) every item of the adapter gets a view holder, is bound and is a child view,
// and the child attach listeners hear of views that come and go. Nothing scrolls: all items are laid out.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
    public partial class RecyclerView : ViewGroup
    {
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        readonly List<IOnChildAttachStateChangeListener> attachListeners = new List<IOnChildAttachStateChangeListener>();
        readonly HashSet<int> changed = new HashSet<int>();
        Adapter adapter;
        bool layoutPending, fullLayout;

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>Items are laid out in order whatever the layout manager.</summary>
        public void SetLayoutManager(LayoutManager layout) { }

        public void SetAdapter(Adapter adapter)
        {
            if (this.adapter != null)
                this.adapter.observers.Remove(this);
            foreach (var holder in holders)
                Detach(holder);
            holders.Clear();
            this.adapter = adapter;
            adapter?.observers.Add(this);
            RequestLayout(-1);
        }

        /// <summary>
        /// The decoration is dropped here; Android keeps it to draw around the items and offset
        /// them.
        /// </summary>
        public void AddItemDecoration(ItemDecoration decor) { }

        public void AddOnChildAttachStateChangeListener(IOnChildAttachStateChangeListener listener) => attachListeners.Add(listener);

        /// <summary>
        /// A view that is no item view of this list gives null here, where Android throws for a
        /// view with another parent.
        /// </summary>
        public ViewHolder GetChildViewHolder(View child) => holders.FirstOrDefault(h => h.ItemView == child);

        /// <summary>Asks for a layout pass; position -1 rebinds every item.</summary>
        internal void RequestLayout(int position)
        {
            if (position < 0)
                fullLayout = true;
            else
                changed.Add(position);
            if (layoutPending)
                return;
            layoutPending = true;
            Looper.MainLooper.Post(LayoutChildren);
        }

        /// <summary>
        /// Unlike Android, which lays out only the items in view and recycles holders through a
        /// pool, each position keeps one holder here, made anew only when its view type changes and
        /// rebound only when all items or that item were notified.
        /// </summary>
        void LayoutChildren()
        {
            layoutPending = false;
            int count = adapter?.ItemCount ?? 0;
            while (holders.Count > count)
            {
                var last = holders[holders.Count - 1];
                holders.RemoveAt(holders.Count - 1);
                Detach(last);
            }
            for (int position = 0; position < count; position++)
            {
                int viewType = adapter.GetItemViewType(position);
                var holder = position < holders.Count ? holders[position] : null;
                bool bind = fullLayout || changed.Contains(position) || holder == null || holder.ItemViewType != viewType;
                if (holder == null || holder.ItemViewType != viewType)
                {
                    if (holder != null)
                        Detach(holder);
                    holder = adapter.OnCreateViewHolder(this, viewType);
                    holder.ItemViewType = viewType;
                    if (position < holders.Count)
                        holders[position] = holder;
                    else
                        holders.Add(holder);
                    AddView(holder.ItemView, position);
                    holder.AdapterPosition = position;
                    foreach (var listener in attachListeners.ToList())
                        listener.OnChildViewAttachedToWindow(holder.ItemView);
                }
                holder.AdapterPosition = position;
                if (bind)
                    adapter.OnBindViewHolder(holder, position);
            }
            fullLayout = false;
            changed.Clear();
        }

        void Detach(ViewHolder holder)
        {
            RemoveView(holder.ItemView);
            holder.AdapterPosition = -1;
            foreach (var listener in attachListeners.ToList())
                listener.OnChildViewDetachedFromWindow(holder.ItemView);
        }

        public abstract partial class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> observers = new List<RecyclerView>();

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;

            public void NotifyDataSetChanged() => observers.ForEach(o => o.RequestLayout(-1));

            public void NotifyItemChanged(int position) => observers.ForEach(o => o.RequestLayout(position));
        }

        public abstract partial class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }

            public View ItemView { get; }

            public int AdapterPosition { get; internal set; } = -1;

            public int ItemViewType { get; internal set; }
        }

        public abstract partial class LayoutManager : Java.Lang.Object
        {
        }

        public abstract partial class ItemDecoration : Java.Lang.Object
        {
        }

        public interface IOnChildAttachStateChangeListener : IJavaObject
        {
            void OnChildViewAttachedToWindow(View view);
            void OnChildViewDetachedFromWindow(View view);
        }
    }

    public partial class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) { }
    }

    public partial class GridLayoutManager : LinearLayoutManager
    {
        public const int Vertical = 1;

        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context) { }
    }

    public partial class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Vertical = 1;

        public DividerItemDecoration(Context context, int orientation) { }
    }
}
