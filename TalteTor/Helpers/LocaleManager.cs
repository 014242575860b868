/*
 * Reads and switches the app locale across Android versions. GetLocale takes the first locale from
 * a context's configuration, using the single Locale property below API 24 and the locale list
 * from then on. GetDefaultLanguage maps the system locale to one of three supported languages, and
 * UpdateResources applies a language code by setting the Java default locale and reconfiguring
 * resources.
 */
using TalteTor.Client.Models;
using Android.Content;
using Android.Content.Res;
using Android.Support.V4.OS;

namespace TalteTor.Helpers
{
    public class LocaleManager
    {
        public static bool IsLanguageSet(Context context, string language)
        {
            if (context != null)
            {
                // Compares bare language codes such as "ru"; a null context gives false.
                return GetLocale(context)?.Language == language;
            }

            return false;
        }

        public static Java.Util.Locale GetLocale(Context context)
        {
            if (context != null)
            {
                Configuration configuration = context.Resources.Configuration;
                if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.N)
                {
                    return configuration.Locale;
                }

                return configuration.Locales.Get(0);
            }

            // A null context falls back to the JVM default, which UpdateResources changes.
            return Java.Util.Locale.Default;
        }

        public static Java.Util.Locale GetSystemLocale()
        {
            // Reads the system-wide configuration, so a locale applied through UpdateResources
            // does not show up here.
            LocaleListCompat list = ConfigurationCompat.GetLocales(Resources.System.Configuration);
            return list.Get(0);
        }

        // only added languages can be assigned
        public static LANGUAGE GetDefaultLanguage(Context context)
        {
            // Any language other than "ru" or "kk", or a missing system locale, yields ENGLISH.
            LANGUAGE language = LANGUAGE.ENGLISH;

            Java.Util.Locale systemLocale = GetSystemLocale();
            if (systemLocale != null)
            {
                if (systemLocale.Language == "ru")
                {
                    language = LANGUAGE.RUSSIAN;
                }
                else if (systemLocale.Language == "kk")
                {
                    language = LANGUAGE.KAZAKH;
                }
            }

            return language;
        }

        public static Context UpdateResources(Context context, string language)
        {
            try
            {
                Java.Util.Locale locale = new Java.Util.Locale(language);
                Java.Util.Locale.Default = locale;

                Resources res = context.Resources;
                Configuration config = new Configuration(res.Configuration);

                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.JellyBeanMr1)
                {
                    config.SetLocale(locale);
                    // From API 17 on, only the returned context carries the new locale, so callers
                    // must use the return value.
                    context = context.CreateConfigurationContext(config);
                }
                else
                {
                    config.Locale = locale;
                    // Below API 17 the shared Resources object is changed in place.
                    res.UpdateConfiguration(config, res.DisplayMetrics);
                }
            }
            catch
            {
            }

            // After an exception the input context comes back unchanged, though Locale.Default may
            // already have been set.
            return context;
        }
    }
}
