// Stands in for android.widget.BaseAdapter: a list adapter whose observers hear NotifyDataSetChanged.
using Android.Views;

namespace Android.Widget
{
    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public event System.EventHandler DataSetChanged;

        public void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, System.EventArgs.Empty);
    }
}

namespace Android.Widget
{
    /// <summary>Stands in for android.widget.ArrayAdapter: each item's text in a text view of the given layout.</summary>
    public partial class ArrayAdapter<T> : BaseAdapter
    {
        readonly Android.Content.Context context;
        readonly int resource;
        readonly System.Collections.Generic.IList<T> objects;

        public ArrayAdapter(Android.Content.Context context, int resource, T[] objects)
        {
            this.context = context;
            this.resource = resource;
            this.objects = objects;
        }

        public override int Count => objects.Count;

        /// <summary>
        /// Gives the item's text as a Java string, unlike Android's ArrayAdapter, whose getItem
        /// returns the item itself.
        /// </summary>
        public override Java.Lang.Object GetItem(int position) => objects[position]?.ToString();

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = (TextView)(convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false));
            view.Text = objects[position]?.ToString();
            return view;
        }
    }
}
