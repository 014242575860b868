/*
 * Backs a suggestion list with a cursor whose rows show the address column in a search_list_item
 * TextView. Columns defines the expected cursor shape (_id, addr, lat, lon), and EmptyCursor is a
 * single shared cursor with those columns and no rows.
 */
using Android.Views;
using Android.Widget;
using Android.Database;
using Android.Support.V4.Widget;
using Android.Content;

namespace TalteTor.Adapters
{
    public class SuggestionAdapter : CursorAdapter
    {
        public static readonly string[] Columns = new[] { Android.Provider.BaseColumns.Id, "addr" , "lat" , "lon" };
        public static readonly ICursor EmptyCursor = new MatrixCursor(Columns);

        /// <summary>
        /// A flags value of 0 means the adapter neither requeries nor registers a content observer
        /// on the cursor.
        /// </summary>
        public SuggestionAdapter(Context context, ICursor cursor) : base(context, cursor, 0)
        {
        }

        public override View NewView(Context context, ICursor cursor, ViewGroup parent)
        {
            return LayoutInflater.From(context).Inflate(Resource.Layout.search_list_item, parent, false);
        }

        public override void BindView(View view, Context context, ICursor cursor)
        {
            TextView textView = (TextView)view;
            // Column index 1 is "addr" in Columns, and the inflated layout's root view must be a
            // TextView.
            textView.Text = cursor.GetString(1);
        }
    }
}
