// Stands in for android.support.v4.os.ConfigurationCompat and LocaleListCompat.
using Android.Content.Res;

namespace Android.Support.V4.OS
{
    public static class ConfigurationCompat
    {
        /// <summary>
        /// Just one locale here; Android's list can hold several.
        /// </summary>
        public static LocaleListCompat GetLocales(Configuration configuration) => new LocaleListCompat(configuration.Locale);
    }

    public sealed class LocaleListCompat : Java.Lang.Object
    {
        readonly Java.Util.Locale locale;

        internal LocaleListCompat(Java.Util.Locale locale) { this.locale = locale; }

        public Java.Util.Locale Get(int index) => index == 0 ? locale : null;
    }
}
