// Stands in for android.content.ContentResolver: a query is answered by the rows that the device's content
// providers hold for the uri; a test or the starter gives them (Provide). An unknown uri gives null.
using System.Collections.Generic;
using Android.Database;

namespace Android.Content
{
    public partial class ContentResolver : Java.Lang.Object
    {
        static readonly Dictionary<string, ICursor> rows = new Dictionary<string, ICursor>();

        public static void Provide(Android.Net.Uri uri, ICursor cursor)
        {
            lock (rows)
                rows[uri.ToString()] = cursor;
        }

        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            lock (rows)
                return rows.TryGetValue(uri.ToString(), out var cursor) ? cursor : null;
        }
    }

    public abstract partial class Context
    {
        public virtual ContentResolver ContentResolver => new ContentResolver();
    }
}
