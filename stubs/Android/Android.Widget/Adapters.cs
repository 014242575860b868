// Stands in for android.widget.Adapter and ListAdapter: a list of item views.
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public interface IListAdapter : IJavaObject
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }
}
