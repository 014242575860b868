// Stands in for android.provider.Settings and MediaStore: the names of the settings screens and media
// columns that the app uses.
namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
    }

    public static class MediaStore
    {
        public static class MediaColumns
        {
            public const string DisplayName = "_display_name";
        }
    }
}
