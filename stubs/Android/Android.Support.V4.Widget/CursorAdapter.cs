// Stands in for android.support.v4.widget.CursorAdapter: item views made and bound from the rows of a cursor.
using Android.Content;
using Android.Database;
using Android.Views;

namespace Android.Support.V4.Widget
{
    using View = Android.Views.View;

    public abstract partial class CursorAdapter : Android.Widget.BaseAdapter
    {
        readonly Context context;

        protected CursorAdapter(Context context, ICursor c, int flags)
        {
            this.context = context;
            Cursor = c;
        }

        public ICursor Cursor { get; private set; }

        public override int Count => Cursor?.Count ?? 0;

        public void ChangeCursor(ICursor cursor)
        {
            // The old cursor is left open in this stub, unlike Android, which closes it here.
            Cursor = cursor;
            NotifyDataSetChanged();
        }

        /// <summary>The cursor moved to the item's row.</summary>
        public override Java.Lang.Object GetItem(int position)
        {
            Cursor.MoveToPosition(position);
            return (Java.Lang.Object)Cursor;
        }

        public abstract View NewView(Context context, ICursor cursor, ViewGroup parent);
        public abstract void BindView(View view, Context context, ICursor cursor);

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Cursor.MoveToPosition(position);
            var view = convertView ?? NewView(context, Cursor, parent);
            BindView(view, context, Cursor);
            return view;
        }
    }
}
