// Stands in for android.provider.BaseColumns.
namespace Android.Provider
{
    public static class BaseColumns
    {
        public const string Id = "_id";
    }
}
